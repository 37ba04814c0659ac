/*
 * Cycles this object's TextMesh through a fixed list of 18 digits, one every 0.33 seconds, looping
 * until stopped. RunSequence and StopSequence start and stop one coroutine created in Start, so
 * Start must run before either is called. The audio source is played each time the cycle reaches
 * step 0 and is stopped by StopSequence, which also rewinds the cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SequenceUpdater : MonoBehaviour {
    private TextMesh sequenceText;
    /// <summary>
    /// Created once and reused: after StopCoroutine, a later StartCoroutine resumes this same
    /// iterator after its last yield rather than building a new one.
    /// </summary>
    private IEnumerator sequenceCoroutine;
    public AudioSource myAudioSource;
    /// <summary>
    /// Index of the next digit to show, 0 to 17; Start and StopSequence set it to 0.
    /// </summary>
    public int actualStep;

    void Start() {
        actualStep = 0;
        sequenceCoroutine = ShowNewNumber();
        // The TextMesh must be on this same GameObject.
        sequenceText = GetComponent<TextMesh>();
    }

    public void RunSequence() {
        // The first digit appears on this call, before any wait, because the iterator does its
        // work before its first yield.
        StartCoroutine(sequenceCoroutine);
    }

    public void StopSequence() {
        StopCoroutine(sequenceCoroutine);
        myAudioSource.Stop();
        // Because a resumed iterator continues after its yield and loops back to the switch, this
        // reset makes the next run show step 0 and play the audio at once.
        actualStep = 0;
    }

    private IEnumerator ShowNewNumber() {
        while(true) {
            switch(actualStep) {
                case 0:
                    // Audio starts only on step 0, so it restarts in step with the first digit on
                    // every loop.
                    myAudioSource.Play();
                    sequenceText.text = "2";
                    break;
                case 1:
                    sequenceText.text = "1";
                    break;
                case 2:
                    sequenceText.text = "7";
                    break;
                case 3:
                    sequenceText.text = "3";
                    break;
                case 4:
                    sequenceText.text = "9";
                    break;
                case 5:
                    sequenceText.text = "4";
                    break;
                case 6:
                    sequenceText.text = "5";
                    break;
                case 7:
                    sequenceText.text = "2";
                    break;
                case 8:
                    sequenceText.text = "0";
                    break;
                case 9:
                    sequenceText.text = "2";
                    break;
                case 10:
                    sequenceText.text = "8";
                    break;
                case 11:
                    sequenceText.text = "6";
                    break;
                case 12:
                    sequenceText.text = "3";
                    break;
                case 13:
                    sequenceText.text = "4";
                    break;
                case 14:
                    sequenceText.text = "7";
                    break;
                case 15:
                    sequenceText.text = "1";
                    break;
                case 16:
                    sequenceText.text = "6";
                    break;
                case 17:
                    sequenceText.text = "5";
                    break;
                // Only reached if actualStep holds a value outside 0 to 17; it blanks the text.
                default:
                    sequenceText.text = string.Empty;
                    break;
            }
            actualStep++;
            // Wraps after step 17, so the list repeats from step 0.
            if (actualStep > 17) {
                actualStep = 0;
            }
            // 0.33 s per digit gives a full 18-digit loop of about 5.94 s, measured in scaled game
            // time.
            yield return new WaitForSeconds(0.33f);
        }
    }
}
