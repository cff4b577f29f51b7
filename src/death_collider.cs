/*
 * Handles trigger contacts on its own object. Touching an "umar" object plays a clip, sends
 * several messages to sibling scripts and sets the animator's "dead" flag. "trig_rot" triggers
 * send "cam_rot" on entry and "cam_orig" on exit. The "fsd", "fsj" and "fdj" triggers pause time
 * and raise a static flag while the matching preference is 0. A "regen_point" stores the current
 * pose and AIScript.index.
 */
using UnityEngine;

public class death_collider : MonoBehaviour {
	Animator anim;
	public AudioClip murda;
	/// <summary>
	/// Static, so it is shared by all instances; it holds the AIScript.index value captured at the
	/// last regen_point touched.
	/// </summary>
	static public int regen_index = 0;
	// Use this for initialization
	void Start () {
		anim = (Animator)this.gameObject.GetComponent("Animator");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("umar")) 
		{
			// A stored 0 means sound is on, and PlayerPrefs.GetInt returns 0 for a missing key, so
			// sound defaults to on.
			if(PlayerPrefs.GetInt("sound")==0)
				audio.PlayOneShot(murda);
			this.gameObject.SendMessage ("Stop");
			this.gameObject.SendMessage("abc");
			this.gameObject.SendMessage("cam_rot");
			anim.SetBool ("dead", true);		
			this.gameObject.SendMessage ("death");
		} 
		if (other.gameObject.tag.Equals ("trig_rot")) 
		{
			this.gameObject.SendMessage("cam_rot");
		}
		if (other.gameObject.name.Equals ("fsd")) {
			if( PlayerPrefs.GetInt("fsd")==0)
			{
				// A timeScale of 0 freezes time-based motion until some other code restores it;
				// the static flag records which of the three triggers was hit.
				Time.timeScale=0;
				PlayerRelativeControl1.fsd=true;
			}
		}
		if (other.gameObject.name.Equals ("fsj")) {
			if( PlayerPrefs.GetInt("fsj")==0)
			{
				Time.timeScale=0;
				PlayerRelativeControl1.fsj=true;
			}
		}
		if (other.gameObject.name.Equals ("fdj")) {
			if( PlayerPrefs.GetInt("fdj")==0)
			{
				Time.timeScale=0;
				PlayerRelativeControl1.fdj=true;
			}
		}
		if(other.gameObject.tag.Equals("regen_point"))
		{
			regen_index=AIScript.index;
			PlayerRelativeControl1.last_position=transform.position;
			PlayerRelativeControl1.last_rotation.x=transform.eulerAngles.x;
			PlayerRelativeControl1.last_rotation.y=transform.eulerAngles.y;
			PlayerRelativeControl1.last_rotation.z=transform.eulerAngles.z;
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag.Equals ("trig_rot")) 
		{
			this.gameObject.SendMessage("cam_orig");
		}
	}
}
