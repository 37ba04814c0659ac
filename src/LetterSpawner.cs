/*
 * Creates twenty letters at once, then one more every spawnTime seconds, with the first repeat
 * after one spawnTime delay.
 */
using UnityEngine;

public class LetterSpawner : MonoBehaviour
{
    public GameObject floatingLetterPrefab;
    public float spawnTime = 3.0f;

    void Start()
    {
        // crear veinte letras al principio
        for (int i = 0; i < 20; ++i)
            Spawn();

        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }

    void Spawn()
    {
        Instantiate(floatingLetterPrefab);
    }
}
