/*
 * Starts the SequenceUpdater's digit cycle when this object's image target is found and stops it
 * when the target reports NO_POSE. Any other status leaves the sequence as it is.
 */
using UnityEngine;
using Vuforia;

public class GramophoneStarter : MonoBehaviour, ITrackableEventHandler {
    private TrackableBehaviour myTrackableBehaviour;
    public SequenceUpdater mySequenceUpdater;

    void Start() {
        myTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (myTrackableBehaviour) {
            myTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus) {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
                    newStatus == TrackableBehaviour.Status.TRACKED ||
                    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
            mySequenceUpdater.RunSequence();
        }
        else if (newStatus == TrackableBehaviour.Status.NO_POSE) {
            mySequenceUpdater.StopSequence();
        }
    }
}
