/*
 * Runs a tic-tac-toe round for one or two players. Start sets the turn flags from the intro
 * choices, reads the stored scores, builds the sliding score, next-player, info-bar and pause
 * widgets, and fills the eight winning lines as "row:col" keys. Each square registers itself in
 * gGamePiecesHash and calls checkWin after a piece is placed. checkWin sums each line, updates
 * scores and labels, and then either ends the round with a line, effects, a banner and a pause,
 * or, in one-player mode, hands the turn to cpuOpponent. OnGUI draws the backdrop and ticks three
 * UpdateEngine layers, and startNewGame clears the board for the next round.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class _root : MonoBehaviour {
	
	// game objects
	private waveConstrained waveObject;
	private fireworks fireworksObject;
	private cpuOpponent cpuOpponentObj;
	
	public AudioClip clickSound;
	public LineRenderer winningLine;
	
	public int menusWidth = 200;
	public int menusHeight = 350;
	
	public UpdateEngine IntroUpdatesLayer1;
	public UpdateEngine IntroUpdatesLayer2;
	public UpdateEngine IntroUpdatesLayer3;
	
	public PausePage guiPausePage;
	public guiGameFinished guiGameFinished;
	public guiTextChange guiP1Score;
	public guiTextChange guiP2Score;
	public guiTextChange guiNextPlayer;
	public guiGameInfoBar guiGameInfoBar;
	
	public GameObject mainGameObject;
	public static GameObject lineGameObj;
	/// <summary>
	/// Count of pieces placed this round, raised in clickSquareScript.onPressUp; checkWin treats 9
	/// with no completed line as a draw, and startNewGame sets it back to 0.
	/// </summary>
	public static int gPlayClicks;
	/// <summary>
	/// Win counts per piece, loaded from and saved to PlayerPrefs under their own names; the score*
	/// fields below are not stored and only feed the score labels.
	/// </summary>
	public static int gCrossScore;
	public static int gZeroScore;
	public static int scoreYours;
	public static int scoreCPU;
	public static int scoreZero;
	public static int scoreCross;

	public static string p1ScoreStr;
	public static string p2ScoreStr;
	public static string nextPlayerStr;
	
	/// <summary>
	/// Piece the next press places: true for a cross (stored as -1 on the square), false for a zero
	/// (+1). clickSquareScript flips it on every placement.
	/// </summary>
	public static bool gPlayPieceAsCross;
	
	/// <summary>
	/// In one-player mode checkWin flips this on each turn that does not end the round, and
	/// launches the CPU move when it is false or gGameStart is set.
	/// </summary>
	public static bool gHumanSelectsNext;
	public static bool gGameStart;
	public static bool gGameRestarted;

	/// <summary>
	/// Set when a round ends; while true, squares ignore presses and a pending CPU move waits.
	/// </summary>
	public static bool gamePaused;
	
	/// <summary>
	/// Maps each square's "row:col" key to its GameObject; filled by clickSquareScript.Start and
	/// read by checkWin and cpuOpponent.
	/// </summary>
	public static System.Collections.Hashtable gGamePiecesHash = new System.Collections.Hashtable();
	/// <summary>
	/// Each entry is a three-key Array naming one row, column or diagonal.
	/// </summary>
	public static Array gWinningPatternsArray = new Array();

	
	public GUISkin gSkin;
	public Texture2D backdrop;

	// sounds
	public string sndClickForward = "Audio/mouse_click";
	public string sndClickBack = "Audio/back_click";
	public string sndSelectPiece = "Audio/select_piece";
	public string sndGameWon = "Audio/game_won";

	
	public virtual void Start()
	{
		// setup defaults //
		gGameRestarted = false;
		gGameStart = true;
		gHumanSelectsNext = true;

		// Any choice other than "zero" makes the first piece a cross.
		if( introPageScript.gSelectedWeapon == "zero" )
			gPlayPieceAsCross = false;
		else
			gPlayPieceAsCross = true;
		
		waveObject = GameObject.Find("mainGameObject").GetComponent<waveConstrained>();
		fireworksObject = GameObject.Find("mainGameObject").GetComponent<fireworks>();
		
		mainGameObject = GameObject.Find("mainGameObject");
		
		cpuOpponentObj = GameObject.Find("mainCamera").GetComponent<cpuOpponent>();
		
		gCrossScore = PlayerPrefs.GetInt("gCrossScore");
		gZeroScore = PlayerPrefs.GetInt("gZeroScore");
		
		if( introPageScript.gGameType == "1p" )
		{
			p1ScoreStr = "You: 0";
			p2ScoreStr = "CPU: 0";
			nextPlayerStr = "Next: You";
		}
		else
		{
			p1ScoreStr = "Cross: 0";
			p2ScoreStr = " Zero: 0";
			
			if( gPlayPieceAsCross == true )
				nextPlayerStr = "Next: Cross";
			else
				nextPlayerStr = "Next: Zero";
		}
		
		gamePaused = false;

		// The pause page is created at x -1000 and its waypoint is set to its own start position.
		guiPausePage = new PausePage(this, -1000, Screen.height / 2 - menusHeight / 2, 400, 600);
		guiPausePage.setWayPoint((int)guiPausePage._x, (int)guiPausePage._y);
		guiPausePage._motionType = "spring";
		
		guiGameFinished = new guiGameFinished(this, -1000, 10, 400, 600);
		
		// The info bar starts 100 px below the screen, and its waypoint is 60 px above the bottom
		// edge.
		guiGameInfoBar = new guiGameInfoBar(this, 0, Screen.height + 100, Screen.width, 100);
		guiGameInfoBar._easeYSpeed = 50;
		guiGameInfoBar._motionType = "ease";
		guiGameInfoBar.setWayPoint(0, Screen.height - 60);
		
		// create text changing gui boxes //
		var scoreLeft = 65;
		var scoreWidth = 100;
		var scoreHeight = 60;
		
		// Spreads the three labels over the width. For example, a 1024 px screen gives (1024 -
		// 465) / 4 = 139, placing P2 at x 304 and the next-player label at x 543.
		var padding = ( Screen.width - (scoreLeft + (scoreWidth*4)) )/4;
		
		var p1XPos = scoreLeft;
		var p1YPos = Screen.height - 70;
		var p1ObjY = Screen.height + 200;
		
		// Each label starts below the screen with its waypoint at a resting spot 70 px above the
		// bottom; its moving destination is 200 px below the screen.
		guiP1Score = new guiTextChange(this, p1XPos, (Screen.height + 100), scoreWidth, scoreHeight);
		guiP1Score.SetRestingDestination(p1XPos, p1YPos);
		guiP1Score.SetMovingDestination(p1XPos, p1ObjY);
		guiP1Score._easeYSpeed = 30;
		guiP1Score.setWayPoint(p1XPos, p1YPos);
		guiP1Score.currentText = p1ScoreStr;
		
		var p2XPos = (scoreLeft + scoreWidth + padding);
		var p2YPos = Screen.height - 70;
		var p2ObjY = Screen.height+200;
		
		guiP2Score = new guiTextChange(this, p2XPos, (Screen.height+150), scoreWidth, scoreHeight);
		guiP2Score.SetRestingDestination(p2XPos, p2YPos);
		guiP2Score.SetMovingDestination(p2XPos, p2ObjY);
		guiP2Score._easeYSpeed = 20;
		guiP2Score.setWayPoint(p2XPos, p2YPos);
		guiP2Score.currentText = p2ScoreStr;
		
		var p3XPos = (scoreLeft + (scoreWidth+padding)*2);
		var p3YPos = Screen.height - 70;
		var p3ObjY = Screen.height+200;
		
		guiNextPlayer = new guiTextChange(this, p3XPos, Screen.height + 200, 150, scoreHeight);
		guiNextPlayer.SetRestingDestination(p3XPos, p3YPos);
		guiNextPlayer.SetMovingDestination(p3XPos, p3ObjY);
		guiNextPlayer._easeYSpeed = 10;
		guiNextPlayer.setWayPoint(p3XPos, p3YPos);
		guiNextPlayer.currentText = nextPlayerStr;
		
		
		// add game info player objects to intro menu update group
		IntroUpdatesLayer1 = new UpdateEngine();
		IntroUpdatesLayer1.AddObject(new System.Action(guiGameInfoBar.Update), new Array());
		
		IntroUpdatesLayer2 = new UpdateEngine();
		
		IntroUpdatesLayer3 = new UpdateEngine();
		IntroUpdatesLayer3.AddObject(new System.Action(guiPausePage.Update), new Array() );
		
		// Keys match clickSquareScript.keyID (rowIndex:columnIndex): three rows, then three
		// columns, then both diagonals.
		gWinningPatternsArray.Push( new Array(new object[] { "0:0", "0:1", "0:2" }) );
		gWinningPatternsArray.Push( new Array(new object[] { "1:0", "1:1", "1:2" }) );
		gWinningPatternsArray.Push( new Array(new object[] { "2:0", "2:1", "2:2" }) );
		gWinningPatternsArray.Push( new Array(new object[] { "0:0", "1:0", "2:0" }) );
		gWinningPatternsArray.Push( new Array(new object[] { "0:1", "1:1", "2:1" }) );
		gWinningPatternsArray.Push( new Array(new object[] { "0:2", "1:2", "2:2" }) );
		gWinningPatternsArray.Push( new Array(new object[] { "0:0", "1:1", "2:2" }) );
		gWinningPatternsArray.Push( new Array(new object[] { "2:0", "1:1", "0:2" }) );
	}
	
	public virtual void OnGUI()
	{
		if(gSkin)
			GUI.skin = gSkin; 
		else
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		
		GUIStyle myStyle = new GUIStyle();
		myStyle.normal.background = backdrop;
		
		// The backdrop texture fills the lower half of the screen as an empty label.
		GUI.Label( new Rect(0, Screen.height/2, Screen.width, Screen.height/2), "", myStyle);
		
		// Layers run in order, so the pause page on layer 3 is drawn after the info bar and the
		// banner.
		IntroUpdatesLayer1.UpdateAll();
		IntroUpdatesLayer2.UpdateAll();
		IntroUpdatesLayer3.UpdateAll();
	}
	
	/// <summary>
	/// Called after every placement, and from startNewGame to open a round.
	/// </summary>
	public static void checkWin()
	{
		Array winningPatternArray = null;
		string winningPatternElement;
		clickSquareScript clickSquareInstance;
		int sum = 0;
		
		string winString = "";
		
		_root rootScript = GameObject.Find("mainCamera").GetComponent<_root>();
		
		GameObject myGameObject;
		int i;
		int j;
		
		// flip through variations //
		for( i = 0; i < gWinningPatternsArray.length; i++ )
		{
			winningPatternArray = gWinningPatternsArray[i] as Array;
			sum = 0;
			
			// flip through per variation //
			for( j = 0; j < winningPatternArray.length; j++ )
			{
				winningPatternElement = winningPatternArray[j] as string;
				myGameObject = gGamePiecesHash[winningPatternElement] as GameObject;
				
				// Needs all nine squares registered; a key missing from the Hashtable gives null
				// here.
				clickSquareInstance = myGameObject.GetComponent<clickSquareScript>();
				
				sum += clickSquareInstance.selectedPiece;
			}
			
			if( sum == 3 )
			{
				rootScript.PlaySound( rootScript.sndGameWon );
				
				gZeroScore++;
				PlayerPrefs.SetInt("gZeroScore", gZeroScore);
				
				// In one-player mode a zero line counts as the human's win only if the human chose
				// zero.
				if( introPageScript.gGameType == "1p" )
				{
					if( introPageScript.gSelectedWeapon == "zero" )
					{
						winString = "You win!";
						scoreYours++;
					}
					else
					{
						winString = "CPU wins!";
						scoreCPU++;
					}
				}
				else
				{
					winString = "Zero wins!";
					scoreZero++;
				}
				
				disableAllPieces();
				break;
			}
			
			if( sum == -3 )
			{
				rootScript.PlaySound( rootScript.sndGameWon );
				
				gCrossScore++;
				PlayerPrefs.SetInt("gCrossScore", gCrossScore);
				
				if( introPageScript.gGameType == "1p" )
				{
					if( introPageScript.gSelectedWeapon == "cross" )
					{
						winString = "You win!";
						scoreYours++;
					}
					else
					{
						winString = "CPU wins!";
						scoreCPU++;
					}
				}
				else
				{
					winString = "Cross wins!";
					scoreCross++;
				}
				
				disableAllPieces();
				break;
			}
		}
		
		// Labels are rebuilt on every call; the next-player text is computed before the turn flags
		// are updated below.
		if( introPageScript.gGameType == "1p" )
		{
			p1ScoreStr = "You: " + scoreYours;
			p2ScoreStr = "CPU: " + scoreCPU;
			
			if( gHumanSelectsNext == true && gGameStart != true )
				nextPlayerStr = "Next: You";
			else
				nextPlayerStr = "Next: CPU";
		}
		else
		{
			p1ScoreStr = "Cross: " + scoreCross;
			p2ScoreStr = " Zero: " + scoreZero;
			if( gPlayPieceAsCross == true )
				nextPlayerStr = "Next: Cross";
			else
				nextPlayerStr = "Next: Zero";
			
		}
		
		rootScript.guiNextPlayer.setText( nextPlayerStr );
		
		bool gameFinished = false;
		
		// out of moves, replay game //
		if( gPlayClicks == 9 && Mathf.Abs(sum) != 3 )
		{
			winString = "No win!";
			gameFinished = true;
			
			disableAllPieces();
		}
		else if( Mathf.Abs(sum) == 3 )
		{
			// The line runs between the first and third keys of the winning pattern, which are the
			// two ends for every pattern in the list.
			string pos1Key = winningPatternArray[0] as string;
			string pos2Key = winningPatternArray[2] as string;
			
			GameObject firstKeyedGameObject = gGamePiecesHash[pos1Key] as GameObject;
			GameObject secondKeyedGameObject = gGamePiecesHash[pos2Key] as GameObject;
			
			Vector3 firstPiecePosition = firstKeyedGameObject.transform.position;
			// Both ends are moved 0.15 along negative z before drawing.
			firstPiecePosition.z = firstPiecePosition.z - 0.15f;
			Vector3 secondPiecePosition = secondKeyedGameObject.transform.position;
			secondPiecePosition.z = secondPiecePosition.z - 0.15f;
			
			lineGameObj = new GameObject("lineGameObj");
			lineGameObj.transform.parent = rootScript.mainGameObject.transform;
			
			// useWorldSpace is false, so the positions read above are used as local coordinates of
			// lineGameObj, whose parent is mainGameObject.
			LineRenderer winningLine = lineGameObj.AddComponent<LineRenderer>();
			winningLine.useWorldSpace = false;
			winningLine.SetWidth(0.15f, 0.15f);
			winningLine.SetVertexCount(2);
			winningLine.material = new Material(Shader.Find("Particles/Additive"));
			Color opaqueWhiteWin = new Color( 1.0f, 1.0f, 1.0f, .5f );
			winningLine.SetColors(opaqueWhiteWin, opaqueWhiteWin);
			winningLine.renderer.enabled = true;
			winningLine.SetPosition(0, firstPiecePosition);
			winningLine.SetPosition(1, secondPiecePosition);
			
			gameFinished = true;
			
			rootScript.waveObject.StartWave();
			rootScript.fireworksObject.StartFireworks();
			// Score labels are pushed only on a win; on a draw they keep their text.
			rootScript.guiP1Score.setText( p1ScoreStr );
			rootScript.guiP2Score.setText( p2ScoreStr );
		}
		
		// check if game was finished //
		if( gameFinished == true )
		{
			// update game over banner //
			rootScript.guiGameFinished.winResult( winString );
			// The banner, created at x -1000, gets a waypoint centred horizontally 5 px from the
			// top, and its Update joins layer 1 so OnGUI drives it.
			rootScript.guiGameFinished.setWayPoint(Screen.width/2 - rootScript.guiGameFinished.boxWidth/2, 5);
			rootScript.IntroUpdatesLayer1.AddObject(new System.Action(rootScript.guiGameFinished.Update), new Array());
			
			// Blocks presses and holds any pending CPU move.
			gamePaused = true;
		}
		else
		{
			if( introPageScript.gGameType == "1p" )
			{
				gGameRestarted = false;
				
				// After the human's first press gGameStart is set, so the CPU is launched and the
				// flag becomes true. The CPU's own press then finds it true and sets it false, so
				// the next human press launches the CPU again.
				if( gHumanSelectsNext == false || gGameStart == true )
				{
					rootScript.cpuOpponentObj.StartCoroutine( rootScript.cpuOpponentObj.selectionMade() );
					
					gHumanSelectsNext = true;
				}
				else
					gHumanSelectsNext = false;
				
				gGameStart = false;
			}
		}
	}
	
	/// <summary>
	/// Marks every square selected so onPressUp ignores it; initMe clears the mark.
	/// </summary>
	public static void disableAllPieces()
	{
		GameObject gameObject;
		clickSquareScript game_clickSquareScript;
		
		foreach (object key in gGamePiecesHash.Keys)
		{
			gameObject = gGamePiecesHash[key] as GameObject;
			game_clickSquareScript = gameObject.GetComponent<clickSquareScript>();
			
			game_clickSquareScript.selected = true;
		}
	}
	
	/// <summary>
	/// gPlayClicks and gGameStart are reset first so that the checkWin call at the end acts as an
	/// opening turn.
	/// </summary>
	public virtual void startNewGame()
	{
		gPlayClicks = 0;
		gGameStart = true;
		
		// When a CPU decision is pending, the piece for the next press is flipped.
		if( cpuOpponentObj.cpuDeciding == true )
		{
			if( gPlayPieceAsCross == true )
				gPlayPieceAsCross = false;
			else
				gPlayPieceAsCross = true;
		}
		
		GameObject gameObject;
		foreach (object key in gGamePiecesHash.Keys)
		{
			gameObject = gGamePiecesHash[key] as GameObject;
			// initMe on each square clears its piece value and destroys its model.
			gameObject.SendMessage("initMe");
		}
		
		// destroy win line //
		Destroy(lineGameObj);
		
		// fireworks and wave controls //
		waveObject.StopWave();
		fireworksObject.StopFireworks();
		
		// run if game restarted and it's the cpu's turn //
		if( gHumanSelectsNext == false )
			checkWin();
	}
	
	public virtual void PlaySound(string whichSound)
	{
		// Loads the clip by Resources path on each call and plays it on this object's AudioSource;
		// any gMute value other than 0 keeps it silent.
		if( introPageScript.gMute == 0 )
		{
			AudioClip loadedClip = Resources.Load(whichSound) as AudioClip;
			audio.clip = loadedClip;
			audio.Play();
		}
	}
}
