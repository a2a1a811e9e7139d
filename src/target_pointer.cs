/*
 * Each frame, aims this object at an object tagged capture and scales it to 0.1, or shrinks it to
 * 0.001 when none exists.
 */
using UnityEngine;

public class target_pointer : MonoBehaviour {

    private void Update() {
        if (GameObject.FindGameObjectWithTag("capture")) {
            transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            transform.LookAt(GameObject.FindGameObjectWithTag("capture").transform.position);
        } else {
            transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);

        }
    }
}
