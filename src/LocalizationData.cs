/// <summary>
/// Root object that JsonUtility fills from the localization file's items array.
/// </summary>
[System.Serializable]
public class LocalizationData
{
    public LocalizationItem[] items;
}
