/*
 * Sets up a start menu: on start it restores the mute flag and two scores from PlayerPrefs, clears
 * the game type and weapon statics, and builds seven 350×350 menu pages. The intro page is centred
 * and the other six are placed off-screen to the right. Each frame, OnGUI applies the skin, draws
 * a full-screen backdrop and runs the update engine. It then draws a mute toggle and two link
 * buttons. PlaySound loads a clip by Resources path and plays it unless muted.
 */
using System;
using UnityEngine;

[Serializable]
public class introPageScript : MonoBehaviour
{
	public GUISkin gSkin;
	public Texture2D backdrop;
	public Texture2D logo;
	public IntroPage guiPageIntro;
	public HighScorePage guiPageHighScore;
	public QuitPage guiQuitPage;
	public CreditsPage guiCreditsPage;
	public PlayPage guiPlayPage;
	public ParametersPage guiParametersPage;
	public OptionsPage guiOptionsPage;
	public UpdateEngine IntroUpdatesLayer1;
	public static int gCrossScore;
	public static int gZeroScore;
	public static string gGameType;
	public static string gSelectedWeapon;
	public TextAsset creditsTxtFile;
	public static int gMute;
	public AudioClip clickSound;
	public string sndClickForward = "Audio/mouse_click";
	public string sndClickBack = "Audio/back_click";
	public virtual  void Start()
	{
		introPageScript.gMute = PlayerPrefs.GetInt("gMute");
		introPageScript.gGameType = "";
		introPageScript.gSelectedWeapon = "";
		introPageScript.gCrossScore = PlayerPrefs.GetInt("gCrossScore");
		introPageScript.gZeroScore = PlayerPrefs.GetInt("gZeroScore");
		// Worked example: on a 1280×720 screen the centred panel's corner is at 640−175=465 and
		// 360−175=185.
		var guiPanelWidth = 350;
		var guiPanelHeight = 350;
		guiPageIntro = new IntroPage(this,Screen.width / 2 - guiPanelWidth / 2,Screen.height / 2 - guiPanelHeight / 2,guiPanelWidth,guiPanelHeight);
		// Screen.width+100 starts these pages fully past the right edge, keeping them hidden until
		// they are moved.
		guiPageHighScore = new HighScorePage(this,Screen.width + 100,Screen.height / 2 - guiPanelHeight / 2,guiPanelWidth,guiPanelHeight);
		guiQuitPage = new QuitPage(this,Screen.width + 100,Screen.height / 2 - guiPanelHeight / 2,guiPanelWidth,guiPanelHeight);
		guiCreditsPage = new CreditsPage(this,Screen.width + 100,Screen.height / 2 - guiPanelHeight / 2,guiPanelWidth,guiPanelHeight);
		guiPlayPage = new PlayPage(this,Screen.width + 100,Screen.height / 2 - guiPanelHeight / 2,guiPanelWidth,guiPanelHeight);
		guiParametersPage = new ParametersPage(this,Screen.width + 100,Screen.height / 2 - guiPanelHeight / 2,guiPanelWidth,guiPanelHeight);
		guiOptionsPage = new OptionsPage(this,Screen.width + 100,Screen.height / 2 - guiPanelHeight / 2,guiPanelWidth,guiPanelHeight);
		IntroUpdatesLayer1 = new UpdateEngine();
		// Only the intro page's Update is registered here, so it is the only page this engine
		// drives at first.
		IntroUpdatesLayer1.AddObject(new Action(guiPageIntro.Update),new UnityScript.Lang.Array());
		// The waypoint equals the start position computed above, so the intro page begins already
		// at its target.
		guiPageIntro.setWayPoint(Screen.width / 2 - guiPanelWidth / 2,Screen.height / 2 - guiPanelHeight / 2);
	}
	public virtual  void OnGUI()
	{
		if (gSkin)
		{
			GUI.skin = gSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		var backdropStyle = new GUIStyle();
		backdropStyle.normal.background = backdrop;
		// The backdrop is drawn before everything else because immediate-mode GUI paints in call
		// order.
		GUI.Label(new Rect(0,0,Screen.width,Screen.height),"",backdropStyle);
		IntroUpdatesLayer1.UpdateAll();
		// A value of 1 means muted; each click flips the flag and writes it to PlayerPrefs at
		// once, so the next Start restores it.
		if (introPageScript.gMute == 1)
		{
			if (GUI.Button(new Rect(10,Screen.height - 75,48,48),"","Mute Active"))
			{
				introPageScript.gMute = 0;
				PlayerPrefs.SetInt("gMute",0);
			}
		}
		else
		{
			if (GUI.Button(new Rect(10,Screen.height - 75,48,48),"","Mute Disabled"))
			{
				introPageScript.gMute = 1;
				PlayerPrefs.SetInt("gMute",1);
			}
		}
		if (GUI.Button(new Rect(Screen.width - 70,Screen.height - 80,64,64),"","facebook"))
		{
			Application.OpenURL("http://www.facebook.com");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 105,Screen.height - 75,205,75),"","company_logo"))
		{
			Application.OpenURL("http://www.gamestudio.example");
		}
	}
	public virtual  void PlaySound(string whichSound)
	{
		if (introPageScript.gMute == 0)
		{
			// `as` yields null if the path loads nothing or a non-clip; this needs an AudioSource
			// on the same GameObject.
			var audioClip = Resources.Load(whichSound) as AudioClip;
			audio.clip = audioClip;
			audio.loop = false;
			audio.Play();
		}
	}
}
