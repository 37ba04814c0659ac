/*
 * Drives an AR cylinder from three kinds of image target that share state through
 * ARManager.instance. Reverse and sequence targets each set one of two flags and clear the other,
 * then show their info panel. The base target shows its cylinder and copies the current flags into
 * the cylinder's Animator. The flags are read only when the base target's status changes, so a
 * reverse or sequence target seen after the base target changes the animation only at the base
 * target's next detection.
 */
using UnityEngine;
using Vuforia;

public class CylinderBehaviour : MonoBehaviour, ITrackableEventHandler {
    /// <summary>
    /// Registration in Start only happens when this component exists, so without it no tracking
    /// callbacks arrive here.
    /// </summary>
    private TrackableBehaviour myTrackableBehaviour;

    /// <summary>
    /// Chooses which branch of OnTrackableStateChanged runs; BaseTarget is the default.
    /// </summary>
    public enum TargetType {
        BaseTarget,
        ReverseTarget,
        SequenceTarget
    };
    public TargetType myType = TargetType.BaseTarget;

    public GameObject myCylinder;
    private Animator myAnim;

    public GameObject infoPanel;

    void Start() {
        myTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (myTrackableBehaviour) {
            myTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        // The Animator must sit on myCylinder itself; the default branch writes its "reverse" and
        // "sequence" bools.
        myAnim = myCylinder.GetComponent<Animator>();
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus) {
        switch (myType) {
            // The reverse and sequence branches only react to a found target; losing the target
            // changes neither the flags nor the info panel.
            case TargetType.ReverseTarget:
                if (newStatus == TrackableBehaviour.Status.DETECTED ||
                    newStatus == TrackableBehaviour.Status.TRACKED ||
                    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {

                    // The two flags are set as a pair so at most one is true after either target
                    // is found.
                    ARManager.instance.reverseDetected = true;
                    ARManager.instance.sequenceDetected = false;
                    infoPanel.SetActive(true);
                }
                break;
            case TargetType.SequenceTarget:
                if (newStatus == TrackableBehaviour.Status.DETECTED ||
                    newStatus == TrackableBehaviour.Status.TRACKED ||
                    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
                    
                    ARManager.instance.reverseDetected = false;
                    ARManager.instance.sequenceDetected = true;
                    infoPanel.SetActive(true);
                }
                break;
            // BaseTarget: DETECTED, TRACKED or EXTENDED_TRACKED shows the cylinder; every other
            // status hides it.
            default:
                if (newStatus == TrackableBehaviour.Status.DETECTED ||
                    newStatus == TrackableBehaviour.Status.TRACKED ||
                    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
                    myCylinder.SetActive(true);
                    // Both bools are written on each detection, so the Animator always reflects
                    // whichever flag was set last, or neither.
                    myAnim.SetBool("reverse", ARManager.instance.reverseDetected);
                    myAnim.SetBool("sequence", ARManager.instance.sequenceDetected);
                }
                else {
                    myCylinder.SetActive(false);
                }
                break;
        }
    }
}
