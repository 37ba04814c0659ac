/*
 * Tracks the block puzzle's move budget: RestartGame returns every block to its start, resets the
 * budget to 13 and refreshes the counter text.
 */
using UnityEngine;

public class BlockGameManager : MonoBehaviour {
    public TextMesh movementsCounter;
    public MoveableObject[] blocks;
    public int movementsLeft = 13;

    public void RestartGame() {
        foreach (MoveableObject block in blocks) {
            block.Restart();
        }
        movementsLeft = 13;
        UpdateCounter();
    }

    public void UpdateCounter() {
        movementsCounter.text = movementsLeft.ToString();
    }
}
