/*
 * Drives a numeric keypad screen: digit buttons build an integer code, Cancel clears it and OK
 * compares it against a fixed set of codes. A matching code plays its clip, shows a localized
 * message from LocalizationManager.instance and swaps the input panel for the message panel. Any
 * other value plays the wrong-code clip and resets the entry. Each button plays its sound through
 * the one AudioSource taken in Start, so that component must sit on the same object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class InputCodeManager : MonoBehaviour
{
    private AudioSource myAudioSource;

    public Text outputText;
    /// <summary>
    /// Digits entered so far, held as a number, so leading zeros are lost: pressing 0, 1 and 8
    /// gives 18.
    /// </summary>
    public int inputCodeNumber;
    public Text inputCodeNumberText;
    public GameObject inputPanel;
    public GameObject messagePanel;
    public AudioClip keyPressedClip;
    public AudioClip wrongCodeClip;
    public AudioClip rightCodeClip;
    public AudioClip enigma8Clip;
    public AudioClip enigma8CorrectedClip;
    public AudioClip enigma10Clip;

    void Start()
    {
        myAudioSource = GetComponent<AudioSource>();

        // Start leaves the keypad visible with an empty entry, shown as a lone underscore cursor.
        inputCodeNumber = 0;
        inputCodeNumberText.text = "_";
        inputPanel.SetActive(true);
        messagePanel.SetActive(false);
    }

    public void PressNumberButton(int newDigit)
    {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();

        // A digit is taken only while at most five significant digits are held, so with digits 0
        // to 9 the value stays at or below 999999.
        if (inputCodeNumber < 100000)
        {
            inputCodeNumber = 10 * inputCodeNumber + newDigit;
            // The cursor shows while another digit fits: 12345 followed by 6 gives 123456, shown
            // without the cursor, and later digits are ignored.
            if (inputCodeNumber < 100000)
            {
                inputCodeNumberText.text = string.Empty + inputCodeNumber + "_";
            }
            else
            {
                inputCodeNumberText.text = string.Empty + inputCodeNumber;
            }
        }
    }

    /// <summary>
    /// Resets the entry to the same state Start sets up.
    /// </summary>
    public void PressCancel()
    {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();

        inputCodeNumber = 0;
        inputCodeNumberText.text = "_";
    }

    /// <summary>
    /// Unlike the other buttons, OK plays only the clip for its outcome. After a match,
    /// inputCodeNumber keeps its value and the keypad stays hidden, because only Start in this
    /// class shows the input panel again.
    /// </summary>
    public void PressOk()
    {
        switch (inputCodeNumber)
        {
            case 123456:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_01");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 659140:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_02");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 161877:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_03");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 485859:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_04");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 512374:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_05");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 943128:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_06");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 424351:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_07");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            // This code and the next use their own clips instead of rightCodeClip, but otherwise
            // take the same steps.
            case 312044:
                myAudioSource.clip = enigma8Clip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_08");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 440213:
                myAudioSource.clip = enigma8CorrectedClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_08_reversed");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 599207:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_09");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 437592:
                myAudioSource.clip = enigma10Clip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_10");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 492615:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_11");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            case 235231:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_12");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            // The only five-digit code; since leading zeros vanish, typing 018337 also reaches
            // this case.
            case 18337:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("code_input_message_13");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                break;
            // Any unmatched value, including an empty entry of 0, clears the entry and leaves the
            // keypad shown.
            default:
                myAudioSource.clip = wrongCodeClip;
                myAudioSource.Play();
                inputCodeNumber = 0;
                inputCodeNumberText.text = "_";
                break;
        }
    }

    /// <summary>
    /// Plays the key sound, then loads the scene named Main Menu.
    /// </summary>
    public void PressHome()
    {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();

        SceneManager.LoadScene("Main Menu");
    }
}
