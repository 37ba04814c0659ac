/*
 * Polls the localization manager once per frame and loads Main Menu only once a load has produced
 * at least one entry.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

public class StartupManager : MonoBehaviour
{
    private IEnumerator Start()
    {
        while (!LocalizationManager.instance.GetIsReady())
        {
            yield return null; // espera un frame
        }

        SceneManager.LoadScene("Main Menu");
    }
}
