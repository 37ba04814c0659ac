/*
 * Drifts one random character across the view in a straight line, then removes it once it has
 * crossed. Start picks one of four entry sides (0 left, 1 top, 2 right, 3 bottom), a depth, a
 * start point and a speed along one axis. Update moves the letter each frame and destroys it once
 * that coordinate passes finishLine.
 */
using UnityEngine;

public class FloatingLetter : MonoBehaviour
{
    private float vx;
    private float vy;
    private char letter;
    /// <summary>
    /// Coordinate on the travel axis past which the letter is destroyed; it is always the negation
    /// of the start coordinate, so a start at x = -12 gives 12.
    /// </summary>
    private float finishLine;

    private TextMesh myTextMesh;

    private int movementDirection;

    void Start()
    {
        movementDirection = Random.Range(0, 4);

        myTextMesh = GetComponent<TextMesh>();

        string characters = "1234567890.,(!)-*=";
        // Integer Random.Range excludes its upper bound, so the index always stays inside the
        // string.
        letter = characters[Random.Range(0, characters.Length)];
        myTextMesh.text = string.Empty + letter;

        float z = Random.Range(0.0f, 20.0f);

        switch (movementDirection)
        {
            case 0:
                // The entry offset grows with depth: z = 10 gives dx = -12, so the letter starts
                // at x = -12 and is destroyed once it passes x = 12.
                float dx = -6.0f - 0.6f * z;
                finishLine = -dx;
                float vertical = Random.Range(-dx, dx);
                Vector3 pos = new Vector3(dx, vertical, z);

                transform.position = pos;

                vx = Random.Range(1.0f, 2.0f);
                vy = 0.0f;
                break;
            case 1:
                float dy = 6.0f + 0.6f * z;
                finishLine = -dy;
                float horizontal = Random.Range(-dy, dy);
                pos = new Vector3(horizontal, dy, z);

                transform.position = pos;

                vx = 0.0f;
                vy = Random.Range(-1.0f, -2.0f);
                break;
            case 2:
                dx = 6.0f + 0.6f * z;
                finishLine = -dx;
                vertical = Random.Range(-dx, dx);
                pos = new Vector3(dx, vertical, z);

                transform.position = pos;

                vx = Random.Range(-1.0f, -2.0f);
                vy = 0.0f;
                break;
            default:
                dy = -6.0f - 0.6f * z;
                finishLine = -dy;
                horizontal = Random.Range(-dy, dy);
                pos = new Vector3(horizontal, dy, z);

                transform.position = pos;

                vx = 0.0f;
                vy = Random.Range(1.0f, 2.0f);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Translate works in the object's own space by default, so it follows world axes only
        // while the object is unrotated; the finish tests below read the world position.
        transform.Translate(vx * Time.deltaTime, vy * Time.deltaTime, 0.0f);

        switch (movementDirection)
        {
            case 0:
                if (transform.position.x > finishLine)
                    Destroy(gameObject);
                break;
            case 1:
                if (transform.position.y < finishLine)
                    Destroy(gameObject);
                break;
            case 2:
                if (transform.position.x < finishLine)
                    Destroy(gameObject);
                break;
            case 3:
                if (transform.position.y > finishLine)
                    Destroy(gameObject);
                break;
        }
    }
}
