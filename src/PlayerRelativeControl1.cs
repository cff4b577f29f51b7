using UnityEngine;

/// <summary>
/// Sits on the player; shows the open hint, turns the camera and brings the player back on death.
/// </summary>
public class PlayerRelativeControl1 : MonoBehaviour {
	static public bool fsd, fsj, fdj;
	static public Vector3 last_position, last_rotation;
	public Transform cam;
	public GUIStyle fsd_hint, fsj_hint, fdj_hint;
	// Use this for initialization
	void Start () {
		last_position = transform.position;
		last_rotation = transform.eulerAngles;
	}
	void OnGUI () {
		hint (ref fsd, "fsd", fsd_hint);
		hint (ref fsj, "fsj", fsj_hint);
		hint (ref fdj, "fdj", fdj_hint);
	}
	// A tap closes the open hint for good and resumes play.
	void hint (ref bool open, string key, GUIStyle style) {
		if (open && GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "", style)) {
			open = false;
			PlayerPrefs.SetInt (key, 1);
			Time.timeScale = 1;
		}
	}
	void cam_rot () {
		cam.RotateAround (transform.position, Vector3.up, 180);
	}
	void cam_orig () {
		cam.RotateAround (transform.position, Vector3.up, -180);
	}
	void death () {
		transform.position = last_position;
		transform.eulerAngles = last_rotation;
		((Animator)GetComponent ("Animator")).SetBool ("dead", false);
		cam_orig ();
	}
}
