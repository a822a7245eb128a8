/*
 * Button handler that returns from the rules screen to the Start scene.
 */
using UnityEngine;

public class BackRules : MonoBehaviour {
    public void Back() {
        Application.LoadLevel("Start");
    }
}
