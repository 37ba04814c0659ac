/*
 * Handles main menu buttons. Three load other scenes by name, while ShowInfo and CloseInfo swap
 * between the menu panel and the info panel with its cancel button. Every action first plays the
 * clip on this object's AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    private AudioSource myAudioSource;

    public GameObject mainMenuPanel;
    public GameObject infoPanel;
    public GameObject cancelButton;

    /// <summary>
    /// Start sets the panels to the same state that CloseInfo restores.
    /// </summary>
    void Start()
    {
        myAudioSource = GetComponent<AudioSource>();

        mainMenuPanel.SetActive(true);
        infoPanel.SetActive(false);
        cancelButton.SetActive(false);
    }

    public void GoToAREnvironment()
    {
        myAudioSource.Play();
        SceneManager.LoadScene("AR Environment");
    }

    public void GoToCodeScreen()
    {
        myAudioSource.Play();
        SceneManager.LoadScene("Code Input");
    }

    public void GoToHintScreen()
    {
        myAudioSource.Play();
        SceneManager.LoadScene("Hint Request");
    }

    public void ShowInfo()
    {
        myAudioSource.Play();

        mainMenuPanel.SetActive(false);
        infoPanel.SetActive(true);
        cancelButton.SetActive(true);
    }

    public void CloseInfo()
    {
        myAudioSource.Play();

        mainMenuPanel.SetActive(true);
        infoPanel.SetActive(false);
        cancelButton.SetActive(false);
    }
}
