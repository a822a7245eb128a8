/*
 * Button handlers after losing that replay the board or return to Start.
 */
using UnityEngine;

public class TryAgain : MonoBehaviour {
    public void Again() {
        Application.LoadLevel("SimonSays");
    }

    public void Back() {
        Application.LoadLevel("Start");
    }
}
