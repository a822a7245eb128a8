/*
 * Button handlers for the start menu that load the board or the rules scene.
 */
using UnityEngine;

public class StartController : MonoBehaviour {

    public void LoadBoard() {
        Application.LoadLevel("SimonSays");
    }

    public void LoadRules() {
        Application.LoadLevel("Rules");
    }
}
