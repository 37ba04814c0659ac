using UnityEngine;

/// <summary>
/// Holds the mode flags of the AR scene: the reverse and sequence targets set them and the base
/// target reads them.
/// </summary>
public class ARManager : MonoBehaviour
{
    public static ARManager instance;

    public bool reverseDetected = false;
    public bool sequenceDetected = false;

    private void Awake()
    {
        // Each load of the scene points instance at that scene's manager.
        instance = this;
    }
}
