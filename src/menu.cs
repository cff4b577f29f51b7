/*
 * Draws a main menu with immediate-mode GUI in a fixed 1280x800 layout that is scaled to the real
 * screen. At most one of three bools is true at a time, and it picks the title, help or
 * quit-confirmation screen. Escape and the buttons move between these screens. Music and sound
 * choices persist in PlayerPrefs, where 0 means on.
 */
using UnityEngine;


public class menu : MonoBehaviour {
	public Texture title;
	public Texture quit_bg;
	public Texture help_bg;
	public GUIStyle play_btn;
	public GUIStyle help_btn,music_off,music_on,sound_on,sound_off;
	public GUIStyle yes,no;
	/// <summary>
	/// Every Rect below uses this reference resolution; OnGUI stretches it to the actual screen.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;
	public GUIStyle ls;
	private bool isplay = false, isquit = false,ishelp=false;
	public AudioClip bg_music,click_sound;
	// Use this for initialization
	void Start () {
		// Gameplay code sets timeScale to 0, so it is reset here to make sure the menu scene runs
		// at normal speed.
		Time.timeScale = 1;
		if(PlayerPrefs.GetInt("music")==0)
		{
			this.audio.loop=true;
			this.audio.clip=bg_music;
			this.audio.Play();
		}
		isplay=true;
	}
	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if(PlayerPrefs.GetInt("sound")==0)
				audio.PlayOneShot(click_sound);
			// Escape on the title screen opens the quit dialog; on the help or quit screen it
			// returns to the title.
			if(isplay)
			{	
				isquit=true;
				ishelp=false;
				isplay=false;
			}else if(ishelp)
			{
				isquit=false;
				ishelp=false;
				isplay=true;
			}else if(isquit)
			{
				isquit=false;
				ishelp=false;
				isplay=true;
			}
		}
	}
	void OnGUI () {
		// scale the GUI accordingly
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)
		);
		if(isplay)
		{
			GUI.DrawTexture (new Rect (40, 50, title.width / 1.5f, title.height / 1.5f), title);
			if (GUI.Button (new Rect (230, 420, 300, 300), "", play_btn)) {
				if(PlayerPrefs.GetInt("sound")==0)
					audio.PlayOneShot(click_sound);
				Application.LoadLevel ("RingRunway");
			}
			if(PlayerPrefs.GetInt("music")==0)
			{
				// The icon shows the current state; pressing it flips the stored value and either
				// stops the music or restarts the looped clip.
				if(GUI.Button(new Rect(1170,500,95,85),"",music_on))
				{
					if(PlayerPrefs.GetInt("sound")==0)
						audio.PlayOneShot(click_sound);
					PlayerPrefs.SetInt("music",1);
					this.audio.Stop();
				}
			}else{
				if(GUI.Button(new Rect(1170,500,95,85),"",music_off))
				{
					if(PlayerPrefs.GetInt("sound")==0)
						audio.PlayOneShot(click_sound);
					PlayerPrefs.SetInt("music",0);
					this.audio.loop=true;
					this.audio.clip=bg_music;
					this.audio.Play();
				}
			}
			if(PlayerPrefs.GetInt("sound")==0)
			{
				if(GUI.Button(new Rect(1170,600,95,85),"",sound_on))
				{
					PlayerPrefs.SetInt("sound",1);
				}
			}else{
				if(GUI.Button(new Rect(1170,600,95,85),"",sound_off))
				{
					// Sound is saved as on before the check, so enabling it plays a click, while
					// disabling it stays silent.
					PlayerPrefs.SetInt("sound",0);
					if(PlayerPrefs.GetInt("sound")==0)
						audio.PlayOneShot(click_sound);
				}
			}
			if (GUI.Button (new Rect (1170, 700, 95, 85), "", help_btn)) {
				if(PlayerPrefs.GetInt("sound")==0)
					audio.PlayOneShot(click_sound);
				ishelp=true;
				isplay=false;
				isquit=false;
			}
		}else if (ishelp) {
			GUI.DrawTexture (new Rect (0, 0, native_width, native_height), help_bg);
			// An invisible full-screen button: a click anywhere closes the help screen.
			if (GUI.Button (new Rect(0,0,native_width,native_height), "", ls)) {
				isquit=false;
				ishelp=false;
				isplay=true;
			}		
			}else if (isquit) {
			// Centres the quit image on the layout's midpoint (640, 400).
			GUI.DrawTexture (new Rect (640 - quit_bg.width / 2, 400 - quit_bg.height / 2, quit_bg.width, quit_bg.height), quit_bg);
			if (GUI.Button (new Rect (400, 470, 164, 84), "", yes)) {
				Application.Quit();
			}
			if (GUI.Button (new Rect (800, 470, 119, 84), "", no)) {
				
				if(PlayerPrefs.GetInt("sound")==0)
					audio.PlayOneShot(click_sound);
				isquit=false;
				ishelp=false;
				isplay=true;
			}
		}
	}
}
