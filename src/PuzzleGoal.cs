/*
 * Plays this object's AudioSource and shows the success message when a collider tagged "Target"
 * enters this trigger.
 */
using UnityEngine;

public class PuzzleGoal : MonoBehaviour {
    public GameObject successMessage;
    private AudioSource myAudioSource;

    void Start() {
        myAudioSource= GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other) {
        Debug.Log("Entrado en OnTriggerEnter");
        if (other.tag == "Target") {
            myAudioSource.Play();
            successMessage.SetActive(true);
        }
    }
}
