/*
 * Each frame, turns this canvas halfway toward the main camera's yaw while keeping its own pitch
 * and roll, so it eases into the camera's heading.
 */
using UnityEngine;

public class GUI_to_cam_rotate : MonoBehaviour {
	Transform camera_main;

	void Start () {
		camera_main = GameObject.FindGameObjectWithTag("MainCamera").transform;
	}

	void Update () {
		this.GetComponent<Canvas>().transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(this.transform.eulerAngles.x, camera_main.eulerAngles.y, this.transform.eulerAngles.z), 0.5f);
	}
}
