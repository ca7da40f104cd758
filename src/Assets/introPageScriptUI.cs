/*
 * Seven menu pages for the intro screen, each a GuiPage drawn in immediate mode by Display and
 * tied to one shared introPageScript through its me field. Most navigation buttons play a click
 * sound, switch the page to ease motion, give it an off-screen waypoint and record the destination
 * in nextPage. When onExitScreen runs, the page removes its own Update from me.IntroUpdatesLayer1.
 * For a recognised nextPage it then sets the destination page to spring motion, gives it a centred
 * waypoint and adds that page's Update to the same layer. Buttons that start a game skip this
 * chain: they write static fields on introPageScript and load the game scene directly.
 */
using UnityEngine;

	[System.Serializable]
	public class IntroPage : GuiPage
	{
		
		
		/// <summary>
		/// Root script that holds the shared update layer, the sibling pages and the click sounds.
		/// </summary>
		public introPageScript me;
		/// <summary>
		/// Written by a button in Display, then read and cleared in onExitScreen; a value with no
		/// matching branch adds no page.
		/// </summary>
		public string nextPage = "";  //used to ready the button state.
		
		/// <summary>
		/// Copies position and size into the GuiPage fields; myRoot is cast with as, so any other
		/// type leaves me null and the first click throws NullReferenceException.
		/// </summary>
		public IntroPage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
		{
			_x = xParam;
			_y = yParam;
			_width = widthParam;
			_height = heightParam;
			me = myRoot as introPageScript;
		}
		
		
		public override void Display()
		{
			// The group origin is (_x, _y), so moving _x toward a waypoint slides every control
			// with it, and all child rectangles are relative to that corner.
			GUI.BeginGroup (new Rect (_x, _y, boxWidth, boxHeight));  //begin clipping area.
		
			GUI.Box (new Rect(0,0,boxWidth,boxHeight), ""); //display background box.
 
			int leftMargin = 30;
			int leftMarginTopBan = 150;

			// Empty text with a named skin style draws only that style's graphics, used as the
			// title image at x = 20, y = 30.
			GUI.Label (new Rect(0+leftMargin-10, leftMargin, 56 ,254),"" ,"IntroMenuTitle");

			// Forward move: eases left to x = -1000, well past the left edge, at the vertical
			// centre Screen.height/2 - boxHeight/2; the page to show next is chosen later in
			// onExitScreen.
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "Play"))
			{
					me.PlaySound(me.sndClickForward); 
					_motionType = "ease";
					setWayPoint(-1000, Screen.height/2 - boxHeight/2);
					nextPage = "play_choice";
			}
			
			// Each row moves down by one button height plus the gap, so the buttons stack at a
			// fixed pitch from y = 30.
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
				// Opens an external web page and plays a sound but sets no waypoint or nextPage,
				// so the menu stays where it is.
				if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "More Games"))
				{
					me.PlaySound(me.sndClickForward); 
					Application.OpenURL("http://www.moregames.example");
				}
			
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "Options"))
			{
					me.PlaySound(me.sndClickForward); 
					_motionType = "ease";
					setWayPoint(-1000, Screen.height/2 - boxHeight/2);
					nextPage = "options";
			}
			
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "Quit"))
			{
					me.PlaySound(me.sndClickForward); 
					_motionType = "ease";
					setWayPoint(-1000, Screen.height/2 - boxHeight/2);
					nextPage = "quit";
			}
			
			GUI.EndGroup ();

		}
		
		/// <summary>
		/// Left empty, as are onEndMove and onEnterScreen: these pages do no work at the start, end
		/// or entry of a move, and all hand-over happens in onExitScreen.
		/// </summary>
		public override void onStartMove()
		{
			
		}
		
		public override void onEndMove()
		{
			;
		}
		
		public override void onExitScreen()
		{
			;
			//exit ui elements.
			me.IntroUpdatesLayer1.removeItem((System.Action)me.guiPageIntro.Update);
			
			if(nextPage == "high_score")
			{
				// The incoming page is centred with this page's boxWidth and boxHeight, not its
				// own.
				me.guiPageHighScore._motionType = "spring";
				me.guiPageHighScore.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiPageHighScore.Update, new UnityScript.Lang.Array());
				// Cleared after use so a repeated onExitScreen call does not add the next page's
				// Update a second time.
				nextPage = "";
			}else if(nextPage == "quit")
			{
				me.guiQuitPage._motionType = "spring";
				me.guiQuitPage.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiQuitPage.Update, new UnityScript.Lang.Array());
				nextPage = "";
			}else if(nextPage == "options")
			{
				me.guiOptionsPage._motionType = "spring";
				me.guiOptionsPage.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiOptionsPage.Update, new UnityScript.Lang.Array());
				nextPage = "";				
			}else if(nextPage == "play_choice")
			{
				me.guiPlayPage._motionType = "spring";
				me.guiPlayPage.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiPlayPage.Update, new UnityScript.Lang.Array());
				nextPage = "";
			}

		}
	public 	override void onEnterScreen()
		{
			;
		}
	

	}//END OF IntroPage
	
	//ALL SUBORDINAL UIELEMENTS GO BELOW, THEY DO NOT HAVE SUBELEMENTS OF THEIR OWN.
	
	[System.Serializable]
	public class HighScorePage : GuiPage
	{
		
		
		public introPageScript me;
		public string nextPage = "";  //used to ready the button state.
		
		public HighScorePage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
		{
			_x = xParam;
			_y = yParam;
			_width = widthParam;
			_height = heightParam;
			me = myRoot as introPageScript;
		}
		
		
		public override void Display()
		{
			// The clip area is 50 pixels taller than the background box, leaving room below it
			// inside the group.
			GUI.BeginGroup (new Rect (_x, _y, boxWidth, boxHeight+50));  //begin clipping area.
		
			GUI.Box (new Rect(0,0,boxWidth,boxHeight), ""); //display background box.
			 
			int leftMargin = 30;
			int leftMarginTopBan = 150;

			GUI.Label (new Rect(0+leftMargin-10, leftMargin, 56 ,254), "" , "highScoreTitle");
			// Styled empty label drawn as a panel behind the score rows.
			GUI.Label (new Rect(0+90, leftMargin, 227 ,254), "","textArea");
			 
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			// Scores come from static fields on introPageScript on every pass, so the text follows
			// any change without rebuilding the page.
			GUI.Label (new Rect(leftMarginTopBan, leftMargin, 150,50), " Cross: "+introPageScript.gCrossScore);
			
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			GUI.Label (new Rect(leftMarginTopBan, leftMargin, 150,50), " Zero: "+introPageScript.gZeroScore);

			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			// Back button at fixed group coordinates (15, 310); back moves ease off to the right
			// at Screen.width + 100, the side opposite to forward moves.
			if (GUI.Button (new Rect(15, 310, 94, 67), "","backButton"))
			{
					me.PlaySound(me.sndClickBack); 
					_motionType = "ease";
					setWayPoint(Screen.width+100, Screen.height/2 - boxHeight/2);
					nextPage = "options";
			}
			
			GUI.EndGroup ();

		}
		
		public override void onStartMove()
		{
			
		}
		
		public override void onEndMove()
		{
			;
		}
		
		public override void onExitScreen()
		{
			;
			//exit ui elements.
			me.IntroUpdatesLayer1.removeItem((System.Action)me.guiPageHighScore.Update);
			
			// Only the options destination is handled here; any other nextPage leaves this page
			// removed and nothing added.
			if(nextPage == "options")
			{
				me.guiOptionsPage._motionType = "spring";
				me.guiOptionsPage.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiOptionsPage.Update, new UnityScript.Lang.Array());
				nextPage = "";
			}

		}
	public 	override void onEnterScreen()
		{
			;
		}
	

	}//END OF HighScorePage
	
	
	//ALL SUBORDINAL UIELEMENTS GO BELOW, THEY DO NOT HAVE SUBELEMENTS OF THEIR OWN.
	
	[System.Serializable]
	public class QuitPage : GuiPage
	{
		
		
		public introPageScript me;
		public string nextPage = "";  //used to ready the button state.
		
		public QuitPage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
		{
			_x = xParam;
			_y = yParam;
			_width = widthParam;
			_height = heightParam;
			me = myRoot as introPageScript;
		}
		
		
		public override void Display()
		{
			GUI.BeginGroup (new Rect (_x, _y, boxWidth, boxHeight+50));  //begin clipping area.
		
			GUI.Box (new Rect(0,0,boxWidth,boxHeight), ""); //display background box.
			 
			int leftMargin = 30;
			int leftMarginTopBan = 150;

			GUI.Label (new Rect(0+leftMargin-10, leftMargin, 56 ,254), "" , "quitGameTitle");
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			// No Thanks and the back button below do the same thing: return to the intro page.
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "No Thanks"))
			{
					me.PlaySound(me.sndClickBack); 
					_motionType = "ease";
					setWayPoint(Screen.width+100, Screen.height/2 - boxHeight/2);
					nextPage = "intro";
			}
			
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "Yes Quit"))
			{
					me.PlaySound(me.sndClickForward); 
						// Ends the application at once; no exit motion or nextPage is set.
						Application.Quit();
			}
			
			if (GUI.Button (new Rect(15, 310, 94, 67), "","backButton"))
			{
					me.PlaySound(me.sndClickBack); 
					_motionType = "ease";
					setWayPoint(Screen.width+100, Screen.height/2 - boxHeight/2);
					nextPage = "intro";
			}
			
			GUI.EndGroup ();

		}
		
		public override void onStartMove()
		{
			
		}
		
		public override void onEndMove()
		{
			;
		}
		
		public override void onExitScreen()
		{
			;
			//exit ui elements.
			me.IntroUpdatesLayer1.removeItem((System.Action)me.guiQuitPage.Update);
			
			if(nextPage == "intro")
			{
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiPageIntro.Update, new UnityScript.Lang.Array());
				me.guiPageIntro._motionType = "spring";
				// Unlike the branches above, the intro page is centred with its own boxWidth and
				// boxHeight.
				me.guiPageIntro.setWayPoint(Screen.width/2 - me.guiPageIntro.boxWidth/2, Screen.height/2 - me.guiPageIntro.boxHeight/2);
				nextPage = "";
			}
			
		}
	public 	override void onEnterScreen()
		{
			;
		}
	

	}//END OF QuitPage
	
	//ALL SUBORDINAL UIELEMENTS GO BELOW, THEY DO NOT HAVE SUBELEMENTS OF THEIR OWN.
	
	[System.Serializable]
	public class CreditsPage : GuiPage
	{
		
		
		public introPageScript me;
		public string nextPage = "";  //used to ready the button state.
		/// <summary>
		/// Rebuilt on every pass from vSbarValue.
		/// </summary>
		public Vector2 scrollViewVector = new Vector2(0,0);
		/// <summary>
		/// Kept as a field because the immediate-mode scrollbar holds no state; Display feeds it
		/// back in each pass and also uses it to offset the credits text.
		/// </summary>
		public float vSbarValue;
		public Vector2 scrollPos;
			
		public CreditsPage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
		{
			_x = xParam;
			_y = yParam;
			_width = widthParam;
			_height = heightParam;
			me = myRoot as introPageScript;
		}
		
		
		public override void Display()
		{
			// Clips with _width and _height from the constructor rather than the box size.
			GUI.BeginGroup (new Rect (_x, _y, _width, _height+50));  //begin clipping area.
		
			GUI.Box (new Rect(0,0,boxWidth,boxHeight), ""); //display background box.
 
			int leftMargin = 30;

			GUI.Label (new Rect(0+leftMargin-10, leftMargin, 56 ,254), "" , "creditsTitle");
			GUI.Label (new Rect(0+90, leftMargin, 227 ,254), "","textArea");
			
			// Only a 10 pixel step, so the scroll window starts at y = 40, just below the title's
			// top edge.
			leftMargin +=10;//set margin.
			
			int vBoxHeight = 225;
			int vBoxWidth = 195;
			int vContentHeight = 500;		//make content a little shorter than content height to create scroll, looks cool.
			int vContentWidth = 175;		//also make it a little more narrow.

			// Inner group clips the credits text to a 195 by 225 window placed 110 pixels in from
			// the page's left edge.
			GUI.BeginGroup (new Rect (0+110, leftMargin, vBoxWidth, vBoxHeight));  //begin clipping area.
		
			// The label is drawn vSbarValue pixels above the window top; at 120, the first 120
			// pixels of the 500-pixel-tall text are clipped off above, which produces the
			// scrolling.
			GUI.Label (new Rect(0, vSbarValue*-1, vContentWidth, vContentHeight), me.creditsTxtFile.text,"bodyText");  //display credits text.
 
			GUI.EndGroup ();
			
			// Integer division runs first: 500/3 = 166, then widened to 166f, which is used as the
			// thumb size over the 0 to 500 range.
			float pageScrollRange = vContentHeight/3; //set up scrollable area range;
			// The scrollbar returns the new value on every pass; storing it back into the field
			// keeps a drag in effect across frames.
			vSbarValue = GUI.VerticalScrollbar (new Rect (0+290, leftMargin, vBoxWidth, vBoxHeight), vSbarValue, pageScrollRange , 0, vContentHeight );
			scrollViewVector = new Vector2(0, vSbarValue); 
			 
			leftMargin +=vBoxHeight+(10);//set margin.
			
			if (GUI.Button (new Rect(15, 310, 94, 67), "","backButton"))
			{
					me.PlaySound(me.sndClickBack); 
					_motionType = "ease";
					setWayPoint(Screen.width+100, Screen.height/2 - boxHeight/2);
					// Credits returns to the options page, which opened it.
					nextPage = "options";
			}
			
			
			
			GUI.EndGroup ();

		}
		
		public override void onStartMove()
		{
			
		}
		
		public override void onEndMove()
		{
			;
		}
		
		public override void onExitScreen()
		{
			;
			//exit ui elements.
			me.IntroUpdatesLayer1.removeItem((System.Action)me.guiCreditsPage.Update);
			
			// Only the options destination is handled; other values leave no page added.
			if(nextPage == "options")
			{
				me.guiOptionsPage._motionType = "spring";
				me.guiOptionsPage.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiOptionsPage.Update, new UnityScript.Lang.Array());
				nextPage = "";
			}
			
		}
	public 	override void onEnterScreen()
		{
			;
		}
	

	}//END OF CreditsPage
	
	
	//ALL SUBORDINAL UIELEMENTS GO BELOW, THEY DO NOT HAVE SUBELEMENTS OF THEIR OWN.
	
	[System.Serializable]
	public class PlayPage : GuiPage
	{
		
		
		public introPageScript me;
		public string nextPage = "";  //used to ready the button state.
		
		public PlayPage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
		{
			_x = xParam;
			_y = yParam;
			_width = widthParam;
			_height = heightParam;
			me = myRoot as introPageScript;
		}
		
		
		public override void Display()
		{
			GUI.BeginGroup (new Rect (_x, _y, _width, _height+50));  //begin clipping area.
		
			GUI.Box (new Rect(0,0,boxWidth,boxHeight), ""); //display background box.
 
			int leftMargin = 30;
			int leftMarginTopBan = 150;

			GUI.Label (new Rect(0+leftMargin-10, leftMargin, 56 ,254), "" , "selectPlayersTitle");
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			// One player goes on to the symbol choice page instead of starting a game.
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "1 Player"))
			{
					me.PlaySound(me.sndClickForward); 
					_motionType = "ease";
					setWayPoint(-1000, Screen.height/2 - boxHeight/2);
					nextPage = "select_parameters";
			}
			
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "2 Player"))
			{
					me.PlaySound(me.sndClickForward); 
						// gGameType is static, so it is still readable after LoadLevel replaces
						// the scene; no exit motion is started because the scene changes anyway.
						introPageScript.gGameType = "2p";
						Application.LoadLevel("tic-tac-toe-game003");
			}
			
			if (GUI.Button (new Rect(15, 310, 94, 67), "","backButton"))
			{
					me.PlaySound(me.sndClickBack); 
					_motionType = "ease";
					setWayPoint(Screen.width+100, Screen.height/2 - boxHeight/2);
					nextPage = "intro";
			}
			
			GUI.EndGroup ();

		}
		
		public override void onStartMove()
		{
			
		}
		
		public override void onEndMove()
		{
			;
		}
		
		public override void onExitScreen()
		{
			;
			//exit ui elements.
			me.IntroUpdatesLayer1.removeItem((System.Action)me.guiPlayPage.Update);
			
			// Both branches centre the incoming page with that page's own box size.
			if(nextPage == "intro")
			{
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiPageIntro.Update, new UnityScript.Lang.Array());
				me.guiPageIntro._motionType = "spring";
				me.guiPageIntro.setWayPoint(Screen.width/2 - me.guiPageIntro.boxWidth/2, Screen.height/2 - me.guiPageIntro.boxHeight/2);
				nextPage = "";
			}else if(nextPage == "select_parameters")
			{
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiParametersPage.Update, new UnityScript.Lang.Array());
				me.guiParametersPage._motionType = "spring";
				me.guiParametersPage.setWayPoint(Screen.width/2 - me.guiParametersPage.boxWidth/2, Screen.height/2 - me.guiParametersPage.boxHeight/2);
				nextPage = "";
			}
			
		}
	public 	override void onEnterScreen()
		{
			;
		}
	

	}//END OF PlayPage
	
	//ALL SUBORDINAL UIELEMENTS GO BELOW, THEY DO NOT HAVE SUBELEMENTS OF THEIR OWN.
	
		
	[System.Serializable]
	public class ParametersPage : GuiPage
	{
		
		
		public introPageScript me;
		public string nextPage = "";  //used to ready the button state.
		
		public ParametersPage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
		{
			_x = xParam;
			_y = yParam;
			_width = widthParam;
			_height = heightParam;
			me = myRoot as introPageScript;
		}
		
		
		public override void Display()
		{
			GUI.BeginGroup (new Rect (_x, _y, _width, _height+50));  //begin clipping area.
		
			GUI.Box (new Rect(0,0,boxWidth,boxHeight), ""); //display background box.
 
			int leftMargin = 30;

			GUI.Label (new Rect(0+leftMargin-10, leftMargin, 56 ,254), "" , "chooseWeaponTitle");
			
			// Two large image buttons at y = 22 and y = 154, each 135 high, one for each symbol.
			if (GUI.Button (new Rect(0+leftMargin+60,22 , 227 ,135  ), "","Cross Select"))
			{
					me.PlaySound(me.sndClickForward); 
						// Both choices store the symbol and 1p mode in statics before loading the
						// same scene that 2 Player loads.
						introPageScript.gSelectedWeapon = "cross";
						introPageScript.gGameType = "1p";
						Application.LoadLevel("tic-tac-toe-game003");
			}
			
			if (GUI.Button (new Rect(0+leftMargin+60,154 , 227 ,135  ), "","Zero Select"))
			{
					me.PlaySound(me.sndClickForward); 
						introPageScript.gSelectedWeapon = "zero";
						introPageScript.gGameType = "1p";
						Application.LoadLevel("tic-tac-toe-game003");
			}
			
			if (GUI.Button (new Rect(15, 310, 94, 67), "","backButton"))
			{
					me.PlaySound(me.sndClickBack); 
					_motionType = "ease";
					setWayPoint(Screen.width+100, Screen.height/2 - boxHeight/2);
					// Back leads to the play choice page, not to intro.
					nextPage = "play_choice";
			}
			
			
			
			GUI.EndGroup ();

		}
		
		public override void onStartMove()
		{
			
		}
		
		public override void onEndMove()
		{
			;
		}
		
		public override void onExitScreen()
		{
			;
			//exit ui elements.
			me.IntroUpdatesLayer1.removeItem((System.Action)me.guiParametersPage.Update);
			
			// Only the play choice destination is handled; other values leave no page added.
			if(nextPage == "play_choice")
			{
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiPlayPage.Update, new UnityScript.Lang.Array());
				me.guiPlayPage._motionType = "spring";
				me.guiPlayPage.setWayPoint(Screen.width/2 - me.guiPlayPage.boxWidth/2, Screen.height/2 - me.guiPlayPage.boxHeight/2);
				nextPage = "";
			}
			
		}
	public 	override void onEnterScreen()
		{
			;
		}
	

	}//ParametersPage
	
	//ALL SUBORDINAL UIELEMENTS GO BELOW, THEY DO NOT HAVE SUBELEMENTS OF THEIR OWN.
			
			
			[System.Serializable]
			public class OptionsPage : GuiPage
	{
		
		
		public introPageScript me;
		public string nextPage = "";  //used to ready the button state.
		
		public OptionsPage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
		{
			_x = xParam;
			_y = yParam;
			_width = widthParam;
			_height = heightParam;
			me = myRoot as introPageScript;
		}
		
		
		public override void Display()
		{
			GUI.BeginGroup (new Rect (_x, _y, _width, _height+50));  //begin clipping area.
		
			GUI.Box (new Rect(0,0,boxWidth,boxHeight), ""); //display background box.
 
			int leftMargin = 30;
			int leftMarginTopBan = 150;

			GUI.Label (new Rect(0+leftMargin-10, leftMargin, 56 ,254), "" , "optionsPageTitle");
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "High Score"))
			{
					me.PlaySound(me.sndClickForward); 
			// High Score and Credits both leave to the left; which page comes in is decided in
			// onExitScreen.
			_motionType = "ease";
			setWayPoint(-1000, Screen.height/2 - boxHeight/2);
			nextPage = "high_score";
			}
			
			leftMargin +=buttonHeight+verticalSeperation;//set margin.
			
			if (GUI.Button (new Rect(leftMarginTopBan, leftMargin, buttonWidth ,buttonHeight ), "Credits"))
			{
					me.PlaySound(me.sndClickForward); 
				_motionType = "ease";
				setWayPoint(-1000, Screen.height/2 - boxHeight/2);
				nextPage = "credits"; 
			}
			
			if (GUI.Button (new Rect (15, 310, 94, 67), "", "backButton"))
			{
					me.PlaySound(me.sndClickBack); 
					_motionType = "ease";
					setWayPoint(Screen.width+100, Screen.height/2 - boxHeight/2);
					nextPage = "intro";
			}
			
			GUI.EndGroup ();

		}
		
		public override void onStartMove()
		{
			
		}
		
		public override void onEndMove()
		{
			;
		}
		
		public override void onExitScreen()
		{
			;
			//exit ui elements.
			me.IntroUpdatesLayer1.removeItem((System.Action)me.guiOptionsPage.Update);
			
			// Options is the hub for three destinations: the high score page, the credits page and
			// the intro page.
			if(nextPage == "high_score")
			{
				me.guiPageHighScore._motionType = "spring";
				me.guiPageHighScore.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiPageHighScore.Update, new UnityScript.Lang.Array());
				nextPage = "";
			}else if(nextPage == "credits")
			{
				me.guiCreditsPage._motionType = "spring";
				me.guiCreditsPage.setWayPoint(Screen.width/2 - boxWidth/2, Screen.height/2 - boxHeight/2);
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiCreditsPage.Update, new UnityScript.Lang.Array());
				nextPage = "";				
			}else if(nextPage == "intro")
			{
				me.IntroUpdatesLayer1.AddObject((System.Action)me.guiPageIntro.Update, new UnityScript.Lang.Array());
				me.guiPageIntro._motionType = "spring";
				// The intro page is centred with its own box size, while the two branches above
				// centre their pages with this page's size.
				me.guiPageIntro.setWayPoint(Screen.width/2 - me.guiPageIntro.boxWidth/2, Screen.height/2 - me.guiPageIntro.boxHeight/2);
				nextPage = "";
			}
			
		}
	public 	override void onEnterScreen()
		{
			;
		}
	

	}//OptionsPage
