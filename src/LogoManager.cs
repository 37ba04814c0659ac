/*
 * Waits four seconds after Start, then loads the scene named Language Selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoManager : MonoBehaviour
{
    void Start()
    {
        Invoke("ChangeScene", 4.0f);
    }

    void ChangeScene()
    {
        SceneManager.LoadScene("Language Selection");
    }
}
