using UnityEngine;

/// <summary>
/// Mutes the footstep loop unless banda is in the run state, play isn't paused and sound is on.
/// </summary>
public class running_sound : MonoBehaviour {
	Animator anim;
	public GameObject banda;
	// Use this for initialization
	void Start () {
		anim = (Animator)banda.GetComponent("Animator");
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame so mute follows state changes immediately.
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Run Cat") && Time.timeScale > 0 && PlayerPrefs.GetInt("sound")==0)
			this.audio.mute = false;
		else
			this.audio.mute = true;
	}
}
