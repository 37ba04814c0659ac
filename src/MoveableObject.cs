/*
 * Makes a block draggable through physics for TouchSystem: StartTouching, then KeepTouching each
 * physics step, then EndTouching. While held, the block sits on the Ignore Raycast layer (2) and
 * its moving guide on Default (0), so pointer rays hit the guide and give KeepTouching its target
 * point. EndTouching restores both layers, freezes the body again and sets hasMoved if the block
 * travelled more than 0.01 units. Restart puts the block back where Start found it.
 */
using UnityEngine;

public class MoveableObject : MonoBehaviour {

    public GameObject blockHandler;
    public GameObject movingGuide;
    private Rigidbody rb;
    private bool movementInitialized;
    private Vector3 initialPosition;
    private Vector3 initialTouch;
    public bool hasMoved;
    private int objectLayer;
    private const int IGNORE_RAYCAST_LAYER = 2;
    private const int DEFAULT_RAYCAST_LAYER = 0;

    // Start is called before the first frame update
    void Start() {
        hasMoved = false;
        initialPosition = transform.position;
        rb = GetComponent<Rigidbody>();
    }

    public void Restart() {
        transform.position = initialPosition;
    }

    public void StartTouching(RaycastHit hitInfo) {
        hasMoved = false;
        initialTouch = transform.position;
        // Saves the block's own layer so EndTouching can put it back.
        objectLayer = gameObject.layer;
        gameObject.layer = IGNORE_RAYCAST_LAYER;
        movingGuide.layer = DEFAULT_RAYCAST_LAYER;
        movementInitialized = false;
        // The body is non-kinematic only while held, so AddForce in KeepTouching has an effect.
        rb.isKinematic = false;
    }

    public void KeepTouching(RaycastHit hitInfo) {
        if (hitInfo.collider != null) {
            if (!movementInitialized) {
                // The first hit only places the handler at the touch point, giving later steps a
                // reference; no force is applied on that step.
                blockHandler.transform.position = hitInfo.point;
                movementInitialized = true;
            }
            else {
                Vector3 direction = hitInfo.point - blockHandler.transform.position;
                // VelocityChange ignores mass: a hit point 0.05 units from the handler adds 0.5
                // units/s of velocity on that call.
                rb.AddForce(10.0f * direction, ForceMode.VelocityChange);
            }
        }
    }

    public void EndTouching() {
        Vector3 actualPosition = transform.position;
        float distance = Vector3.Distance(actualPosition, initialTouch);
        // The distance is measured from the position at StartTouching, so a block dragged away and
        // back near its start does not count as moved.
        if (distance > 0.01) {
            hasMoved = true;
        }
        gameObject.layer = objectLayer;
        movingGuide.layer = IGNORE_RAYCAST_LAYER;
        movementInitialized = false;
        rb.isKinematic = true;
    }
}
