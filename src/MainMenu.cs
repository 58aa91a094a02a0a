/*
 * Draws the title screen with immediate-mode GUI: a full-screen logo, three centered menu buttons
 * and three side buttons that open web pages. After Start Game is pressed, a loading state takes
 * over.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public GUISkin s1;
	public bool displayLoading = false;
	public Texture logoTex;
	public Texture btnFacebook;
	public Texture btnGoogle;
	public Texture btnTwitter;

	// Update is called once per frame
	void Update () {
	}

	void OnGUI()
	{
		GUI.skin = s1;

		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), logoTex , ScaleMode.StretchToFill, true, 0);

		// Once displayLoading is set, every OnGUI pass shows a full-screen loading button and
		// calls Application.LoadLevel(1).
		if(displayLoading){
			if(GUI.Button(new Rect(0,0,Screen.width,Screen.height), "Loading Game...")){}
			Application.LoadLevel(1);

		} else {
			// Buttons start about 29% across and a third of the way down; on a screen 1400 pixels
			// wide the x offset is 400.
			int btn_offset_x = (int)(Screen.width/3.5f);
			int btn_offset_y = Screen.height/3;


			if(GUI.Button(new Rect(btn_offset_x,btn_offset_y,400,100), "Start Game")){
				displayLoading = true;
			}
			if(GUI.Button(new Rect(btn_offset_x,btn_offset_y+100,400,100), "MoreGames")){
				Application.OpenURL("http://ad.leadboltads.net/show_app_wall?section_id=YOUR_SECTION_ID");
			}
			if(GUI.Button(new Rect(btn_offset_x,btn_offset_y+200,400,100), "High Scores")){
				Application.OpenURL("http://highscores.example/YOUR_BOARD_ID");
			}

			if(GUI.Button(new Rect(20,btn_offset_y+20,150,64), "Facebook")){
				Application.OpenURL("http://www.facebook.com/ExampleGamesStudio");
			}
			
			if(GUI.Button(new Rect(20,btn_offset_y+100,150,64), "G Plus")){
				Application.OpenURL("https://plus.google.com/YOUR_PAGE_ID");
			}
			
			if(GUI.Button(new Rect(20,btn_offset_y+180,150,64), "Twitter")){
				Application.OpenURL("http://www.twitter.com/ExampleGames");
			}
		}
	}

}
