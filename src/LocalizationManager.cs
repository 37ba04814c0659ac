/*
 * Keeps one persistent instance that loads key and text pairs from a JSON file in StreamingAssets
 * and answers lookups by key. LoadLocalizedText starts the coroutine, which fills the dictionary
 * and sets the ready flag that GetIsReady reports.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager instance;

    private Dictionary<string, string> localizedText;
    private bool isReady = false;
    private string missingTextString = "No se ha encontrado el texto localizado en el fichero auxiliar.";

    private void Awake()
    {
        // The first instance becomes the shared one, and any later copy destroys its own object.
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }

    public void LoadLocalizedText(string fileName)
    {
        StartCoroutine(LoadLocalizedTextCoroutine(fileName));
    }

    public IEnumerator LoadLocalizedTextCoroutine(string fileName)
    {
        // The dictionary is replaced before loading, so lookups made during a load return the
        // missing-text message.
        localizedText = new Dictionary<string, string>();
        string filePath = Path.Combine(Application.streamingAssetsPath, fileName);
        string dataAsJson;

        // A path with a URL scheme cannot be read through File, so it goes through WWW, which is
        // polled once per frame until done.
        if (filePath.Contains("://"))
        {
            using (WWW reader = new WWW(filePath))
            {
                while (!reader.isDone)
                {
                    yield return null;
                }
                if(!string.IsNullOrEmpty(reader.error) || reader.text == null || reader.text == string.Empty)
                {
                    Debug.LogError("No se ha podido cargar " + filePath + ": " + reader.error);
                    yield break;
                }

                dataAsJson = reader.text;
            }
        }
        else
        {
            dataAsJson = File.ReadAllText(filePath);
        }

        LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(dataAsJson);

        for (int i = 0; i < loadedData.items.Length; ++i)
        {
            // Add throws on a repeated key, which ends the coroutine before isReady is set.
            localizedText.Add(loadedData.items[i].key, loadedData.items[i].value);
        }

        Debug.Log("Datos cargados; el diccionario contiene " + localizedText.Count + " entradas.");

        // A file with no items loads without marking the manager ready, and nothing here clears
        // isReady once it is set.
        if (localizedText.Count > 0)
        {
            isReady = true;
        }
    }

    public string GetLocalizedValue(string key)
    {
        // A load must have started first, because localizedText is created only in the coroutine.
        string result = missingTextString;

        if (localizedText.ContainsKey(key))
        {
            result = localizedText[key];
        }

        return result;
    }

    public bool GetIsReady()
    {
        return isReady;
    }
}
