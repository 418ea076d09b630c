/*
 * Toggles a sound setting saved in PlayerPrefs under "sound" (1 on, 0 off) and shows it on a GUI
 * button with one of two textures. Start sets the key to 1 on first run, then copies it into the
 * static is_Sound_On flag, which is shared by every instance. On touch devices Update flips the
 * setting when a touch begins on the button; elsewhere OnMouseUp does the flipping. Only element 0
 * of each texture array is used.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour {
	public GUITexture menuSound;
	public Texture2D[] Sound_tex_on;
	public Texture2D[] Sound_tex_off;
	public static bool is_Sound_On;
	public AudioClip click;
	public static bool is_touch_on_btn;
	public virtual void Start () {
		// A missing key reads as 0, so this branch runs only until the marker is saved, making
		// sound default to on.
		if (PlayerPrefs.GetInt ("is_first time game install ") == 0) {
						PlayerPrefs.SetInt ("is_first time game install ", 1);
			PlayerPrefs.SetInt("sound",1);
			is_Sound_On = true;
					}

		if (PlayerPrefs.GetInt ("sound") == 1) {
			is_Sound_On = true;
				} else {
			is_Sound_On = false;
				}
				
		if (is_Sound_On) {
			Debug.Log ("sound on");
			menuSound.texture=Sound_tex_on[0];
				} else {
			Debug.Log("sound on");
			menuSound.texture = Sound_tex_off[0];
				}
				
	}
	
	// Update is called once per frame

	public virtual void Update () {
		
		if(Input.touchCount>0)
		{
			// Each touch that begins on the button this frame flips the setting, so two touches
			// beginning together toggle it twice.
			for(var i=0;i<Input.touches.Length;i++)
			{
				
				if(Input.touches[i].phase == TouchPhase.Began)
				{
					
					if(menuSound.HitTest(Input.touches[i].position))
					{
						if(is_Sound_On  == true)
						{
							is_Sound_On = false;
							if (is_Sound_On) {
					Debug.Log ("sound on selector");
					menuSound.texture=Sound_tex_on[0];
				} else {
					Debug.Log("sound off selector");
					menuSound.texture = Sound_tex_off[0];
				}
				if(is_Sound_On == true)
				audio.PlayOneShot(click);
							
							
							PlayerPrefs.SetInt("sound",0);
						}
						else
						{
							is_Sound_On = true;
							if(is_Sound_On == true )
								menuSound.texture = Sound_tex_on[0];
							else
								menuSound.texture = Sound_tex_off[0];
								PlayerPrefs.SetInt("sound",1);
						}
						
						
					}
				}
			}
		}
	}
		
	
	
		public virtual void OnMouseEnter() {
		if (is_Sound_On) {
			Debug.Log ("sound on selector");
			menuSound.texture=Sound_tex_on[0];
				} else {
			Debug.Log("sound off selector");
			menuSound.texture = Sound_tex_off[0];
				}
				if(is_Sound_On == true)
				audio.PlayOneShot(click);
	}
	
	public virtual void OnMouseExit() {
		if (is_Sound_On) {
			Debug.Log ("sound on selector");
			menuSound.texture=Sound_tex_on[0];
				} else {
			Debug.Log("sound off selector");
			menuSound.texture = Sound_tex_off[0];
				}
	}
	
		public virtual void OnMouseUp() {
				// Touch input is handled in Update, so this path runs only on non-mobile platforms
				// and a tap is not toggled twice.
				if (!IsMobile ())
								if (is_Sound_On == true) {
										is_Sound_On = false;
										menuSound.texture = Sound_tex_off [0];
										PlayerPrefs.SetInt ("sound", 0);
								} else {
										is_Sound_On = true;
										menuSound.texture = Sound_tex_on [0];
					audio.PlayOneShot(click);
										PlayerPrefs.SetInt ("sound", 1);
								
				
						}
						
				

				
		}
		
		/// <summary>
		/// True only for iPhone and Android players; editor and desktop builds count as non-mobile.
		/// </summary>
		public virtual bool IsMobile(){
				bool mobile = (Application.platform == RuntimePlatform.IPhonePlayer);
						if(!mobile)
						{
								mobile = (Application.platform == RuntimePlatform.Android); 
						}
			return mobile;
		}
		
}
