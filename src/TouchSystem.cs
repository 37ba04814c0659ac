/*
 * Turns primary mouse button input into drags on MoveableObject blocks and spends one move from
 * BlockGameManager per drag that actually displaces a block. Update handles press and release;
 * FixedUpdate feeds the held block a new hit point each physics step. currentMoveableObject links
 * the two: it is set on a press over a block and cleared on release.
 */
using UnityEngine;

public class TouchSystem : MonoBehaviour {

    public BlockGameManager myManager;
    private MoveableObject currentMoveableObject;

    // Update is called once per frame
    void Update() {
        // Press and release are checked per frame, since button-down and button-up flags last only
        // one frame and could be missed in FixedUpdate.
        ProcessTouch();
    }

    void FixedUpdate() {
        // Dragging applies forces, so it runs in step with physics.
        ProcessDrag();
    }

    public void ProcessTouch() {
        if (Input.GetMouseButtonDown(0)) {
            // Launch new ray towards mouse position
            Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;

            if (Physics.Raycast(touchRay, out hitInfo)) {
                GameObject hitObject = hitInfo.collider.gameObject;
                MoveableObject myObject = hitObject.GetComponent<MoveableObject>();
                // The check against currentMoveableObject keeps StartTouching from running twice
                // on a block that is already held.
                if ((myObject != null) && (myObject != currentMoveableObject)) {
                    currentMoveableObject = myObject;
                    currentMoveableObject.StartTouching(hitInfo);
                }
            }
        } else if (Input.GetMouseButtonUp(0) && (currentMoveableObject != null)) {
            currentMoveableObject.EndTouching();
            // Drags that move a block 0.01 units or less cost no move.
            if (currentMoveableObject.hasMoved) {
                myManager.movementsLeft--;
                myManager.UpdateCounter();
                // Reaching 0 restarts at once: blocks return to their start and the counter goes
                // back to 13.
                if (myManager.movementsLeft == 0) {
                    myManager.RestartGame();
                }
            }
            currentMoveableObject = null;
        }
    }

    public void ProcessDrag() {
        if (Input.GetMouseButton(0)) {
            // Launch new ray towards mouse position
            Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;

            if (Physics.Raycast(touchRay, out hitInfo)) {
                GameObject hitObject = hitInfo.collider.gameObject;
                // Any collider hit counts as a drag target, usually the held block's guide,
                // because the block itself ignores raycasts while held.
                if ((hitObject != null) && (currentMoveableObject != null)) {
                    currentMoveableObject.KeepTouching(hitInfo);
                }
            }
        }
    }
}
