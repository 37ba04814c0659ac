/// <summary>
/// One serializable key and text pair read from the localization JSON.
/// </summary>
[System.Serializable]
public class LocalizationItem
{
    public string key;
    public string value;
}
