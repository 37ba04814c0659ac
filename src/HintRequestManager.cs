/*
 * Runs a keypad screen where the player types a number and confirms it to read hints. Digits build
 * hintPageNumber; PressOk checks it against a fixed set of twelve codes and, on a match, shows the
 * first text of that code's chain and sets nextHint to 1. PressMoreHint then uses the still-stored
 * hintPageNumber and nextHint to step through four further texts, after which the buttons switch
 * to a single one. PressNoHint and PressCancel clear the entry, and PressHome leaves for the main
 * menu scene. All text comes from LocalizationManager keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HintRequestManager : MonoBehaviour {
    /// <summary>
    /// Taken from this GameObject in Start, so an AudioSource must be attached here; every button
    /// handler plays through it.
    /// </summary>
    private AudioSource myAudioSource;
    /// <summary>
    /// Number typed so far, 0 to 999. It is not cleared by PressOk, because PressMoreHint switches
    /// on it to know which chain to continue. Cancel, NoHint and Start reset it to 0.
    /// </summary>
    public int hintPageNumber;
    /// <summary>
    /// 0 means no chain is open; 1 to 4 is the suffix of the text PressMoreHint shows next. PressOk
    /// sets it to 1 on a recognized code, and PressMoreHint stops advancing it at 4.
    /// </summary>
    public int nextHint;
    /// <summary>
    /// Shows the typed digits, with a trailing "_" while another digit can still be added.
    /// </summary>
    public Text hintPageNumberText;
    public Text outputText;
    /// <summary>
    /// The input and message panels are toggled as a pair so only one is visible at a time.
    /// </summary>
    public GameObject inputPanel;
    public GameObject messagePanel;
    /// <summary>
    /// Only two layouts are used: left and right visible with center hidden while more text is
    /// available, or center alone at the end of a chain or on a bad code.
    /// </summary>
    public GameObject leftButton;
    public GameObject centerButton;
    public GameObject rightButton;
    /// <summary>
    /// keyPressedClip is played for digit, cancel, home, no-hint and more-hint presses; PressOk
    /// instead plays rightCodeClip or wrongCodeClip.
    /// </summary>
    public AudioClip keyPressedClip;
    public AudioClip wrongCodeClip;
    public AudioClip rightCodeClip;

    // Start is called before the first frame update
    void Start() {
        // Must succeed before any button handler runs, since each one uses myAudioSource.
        myAudioSource = GetComponent<AudioSource>();
        hintPageNumber = 0;
        // The lone "_" is the empty-entry prompt, restored by PressCancel and PressNoHint.
        hintPageNumberText.text = "_";
        nextHint = 0;
        inputPanel.SetActive(true);
        messagePanel.SetActive(false);
    }

    /// <summary>
    /// newDigit is expected to be 0 to 9; the arithmetic below would accept any value.
    /// </summary>
    public void PressNumberButton(int newDigit) {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();
        // Entry stops once the value reaches three digits: for 1, 5, 6 the value goes 1, 15, 156,
        // and a fourth key press leaves 156 unchanged while still playing the click.
        if (hintPageNumber < 100) {
            // Shifts the existing value left one decimal place; a leading 0 keeps the value at 0,
            // so typing 0 then 7 gives 7, not 07.
            hintPageNumber = 10 * hintPageNumber + newDigit;
            // Values under 100 may still take a digit, so they keep the "_" prompt; 156 is shown
            // bare.
            if (hintPageNumber < 100) {
                hintPageNumberText.text = string.Empty + hintPageNumber + "_";
            } else {
                hintPageNumberText.text = string.Empty + hintPageNumber;
            }
        }
    }

    /// <summary>
    /// Clears only the typed number; nextHint and the panels are left as they are.
    /// </summary>
    public void PressCancel() {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();
        hintPageNumber = 0;
        hintPageNumberText.text = "_";
    }

    /// <summary>
    /// Confirms the typed number. A recognized code opens its chain at suffix _00; anything else,
    /// including 0 from an empty entry, falls to the default message. hintPageNumber is kept either
    /// way.
    /// </summary>
    public void PressOk() {
        // Each case maps one code to a key prefix hint_02 to hint_13 in the order listed, not in
        // numeric order. PressMoreHint has a matching case per code, so adding or removing a code
        // means editing both switches.
        switch (hintPageNumber) {
            // Code 156 opens chain hint_02; the block below is identical for every code apart from
            // the key.
            case 156:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_02_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 72 opens chain hint_03, continued by case 72 in PressMoreHint.
            case 72:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_03_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 96 opens chain hint_04, continued by case 96 in PressMoreHint.
            case 96:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_04_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 45 opens chain hint_05, continued by case 45 in PressMoreHint.
            case 45:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_05_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 116 opens chain hint_06, continued by case 116 in PressMoreHint.
            case 116:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_06_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 144 opens chain hint_07, continued by case 144 in PressMoreHint.
            case 144:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_07_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 32 opens chain hint_08, continued by case 32 in PressMoreHint.
            case 32:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_08_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 186 opens chain hint_09, continued by case 186 in PressMoreHint.
            case 186:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_09_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 130 opens chain hint_10, continued by case 130 in PressMoreHint.
            case 130:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_10_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 200 opens chain hint_11, continued by case 200 in PressMoreHint.
            case 200:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_11_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 59 opens chain hint_12, continued by case 59 in PressMoreHint.
            case 59:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_12_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Code 171 opens chain hint_13, the last prefix, continued by case 171 in
            // PressMoreHint.
            case 171:
                myAudioSource.clip = rightCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_13_00");
                nextHint = 1;
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(true);
                centerButton.SetActive(false);
                rightButton.SetActive(true);
                break;
            // Unrecognized number: nextHint is not touched and only the center button is shown, so
            // no further text can be requested from this state.
            default:
                myAudioSource.clip = wrongCodeClip;
                myAudioSource.Play();
                outputText.text = LocalizationManager.instance.GetLocalizedValue("no_hints_for_this_page");
                inputPanel.SetActive(false);
                messagePanel.SetActive(true);
                leftButton.SetActive(false);
                centerButton.SetActive(true);
                rightButton.SetActive(false);
                break;

        }
    }

    /// <summary>
    /// Plays the click and loads the scene named "Main Menu"; the name must match a scene included
    /// in the build.
    /// </summary>
    public void PressHome() {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();
        SceneManager.LoadScene("Main Menu");
    }

    /// <summary>
    /// Returns to a fresh keypad: clears the number and nextHint, resets the prompt and swaps back
    /// to the input panel, so the next PressOk starts from scratch.
    /// </summary>
    public void PressNoHint() {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();
        hintPageNumber = 0;
        nextHint = 0;
        hintPageNumberText.text = "_";
        inputPanel.SetActive(true);
        messagePanel.SetActive(false);
    }

    /// <summary>
    /// Shows the next text of the open chain. The outer switch picks the chain from hintPageNumber;
    /// the inner switch picks the text from nextHint. For example, after OK on 72 the texts run
    /// hint_03_01, _02, _03 and _04 over four calls, with nextHint going 1, 2, 3, 4. Each chain
    /// therefore has five texts including the _00 shown by PressOk.
    /// </summary>
    public void PressMoreHint() {
        myAudioSource.clip = keyPressedClip;
        myAudioSource.Play();
        // Relies on hintPageNumber still holding the code confirmed by PressOk; nothing here
        // checks that PressOk succeeded.
        switch (hintPageNumber) {
            case 156:
                switch (nextHint) {
                    // Steps 1 to 3 show their text and advance nextHint by one, leaving the
                    // two-button layout in place.
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_02_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_02_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_02_03");
                        nextHint = 4;
                        break;
                    // The final step shows _04 and switches to the center-only layout; nextHint
                    // stays 4, so another call would show _04 again.
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_02_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    // Reached when nextHint is 0, e.g. after PressNoHint cleared it, and shows the
                    // literal "ERROR" with the center-only layout.
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_03 for code 72, same step pattern as code 156 above.
            case 72:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_03_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_03_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_03_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_03_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_04 for code 96; steps 1 to 4 as above.
            case 96:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_04_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_04_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_04_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_04_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_05 for code 45; steps 1 to 4 as above.
            case 45:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_05_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_05_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_05_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_05_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_06 for code 116; steps 1 to 4 as above.
            case 116:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_06_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_06_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_06_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_06_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_07 for code 144; steps 1 to 4 as above.
            case 144:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_07_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_07_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_07_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_07_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_08 for code 32; steps 1 to 4 as above.
            case 32:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_08_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_08_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_08_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_08_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_09 for code 186; steps 1 to 4 as above.
            case 186:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_09_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_09_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_09_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_09_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_10 for code 130; steps 1 to 4 as above.
            case 130:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_10_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_10_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_10_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_10_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_11 for code 200; steps 1 to 4 as above.
            case 200:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_11_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_11_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_11_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_11_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_12 for code 59; steps 1 to 4 as above.
            case 59:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_12_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_12_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_12_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_12_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // Chain hint_13 for code 171; steps 1 to 4 as above.
            case 171:
                switch (nextHint) {
                    case 1:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_13_01");
                        nextHint = 2;
                        break;
                    case 2:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_13_02");
                        nextHint = 3;
                        break;
                    case 3:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_13_03");
                        nextHint = 4;
                        break;
                    case 4:
                        outputText.text = LocalizationManager.instance.GetLocalizedValue("hint_13_04");
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                    default:
                        outputText.text = "ERROR";
                        leftButton.SetActive(false);
                        centerButton.SetActive(true);
                        rightButton.SetActive(false);
                        break;
                }
                break;
            // A number with no chain here, e.g. one PressOk rejected, shows "ERROR" and the
            // center-only layout.
            default:
                outputText.text = "ERROR";
                leftButton.SetActive(false);
                centerButton.SetActive(true);
                rightButton.SetActive(false);
                break;
        }
    }
}
