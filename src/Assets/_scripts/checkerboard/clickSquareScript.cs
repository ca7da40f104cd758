/*
 * Represents one board square. On Start it registers itself under its "row:col" key in
 * _root.gGamePiecesHash and hooks onPressUp to _interact's press-up callback for its collider. A
 * press on an empty square, while the game is not paused and the CPU is not deciding, places the
 * current piece, spawns its model and an explosion prefab, flips the turn's piece and calls
 * _root.checkWin; initMe clears the square for a new round.
 */
using UnityEngine;

[System.Serializable]
public class clickSquareScript : MonoBehaviour {
	
	public int rowIndex;
	public int columnIndex;
	
	public GameObject me;
	public string keyID;
	public bool selected;
	/// <summary>
	/// 0 means empty, -1 a cross and +1 a zero; checkWin and cpuOpponent sum or count these per
	/// line.
	/// </summary>
	public int selectedPiece;
	
	private GameObject mainGameObject;
	
	private int explosionIndex;
	
	private cpuOpponent cpuOpponentObj;
	private _root gameRoot;
	
	// prefabs to instantiate //
	public GameObject crossPrefab;
	public GameObject zeroPrefab;
	private GameObject playerModel;
	
	private GameObject greenExplosion;
	public GameObject[] greenGameObjects;
	public GameObject[] redGameObjects;
	private GameObject redExplosion;
	
	
	public virtual void Start()
	{
		cpuOpponentObj = GameObject.Find("mainCamera").GetComponent<cpuOpponent>();
		gameRoot = GameObject.Find("mainCamera").GetComponent<_root>();
		
		me = this.gameObject;
		mainGameObject = GameObject.Find("mainGameObject");
		
		_interact.gPressedUpCallback.addItem(this.collider, new System.Action(onPressUp));
		
		keyID = rowIndex + ":" + columnIndex;
		
		// explosionIndex is row * 3 + column, from 0 to 8, and indexes greenGameObjects and
		// redGameObjects; for example, row 1, column 2 gives 5.
		if( rowIndex == 0 )
			explosionIndex = columnIndex;
		else if( rowIndex == 1 )
			explosionIndex = 3 + columnIndex;
		else if( rowIndex == 2 )
			explosionIndex = 6 + columnIndex;
		
		// Removing first keeps Hashtable.Add from throwing when the key is already present.
		_root.gGamePiecesHash.Remove(keyID);
		_root.gGamePiecesHash.Add(keyID, this.me);
		
		initMe();
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void initMe()
	{
		selected = false;
		selectedPiece = 0;
		
		// destroy player model
		Destroy(playerModel);
	}
	
	public virtual void onPressDown()
	{
	}
	
	public virtual void onPressUp()
	{
		// cpuOpponent clears cpuDeciding before calling this, so its own press passes the guard.
		if( !selected && !_root.gamePaused && !cpuOpponentObj.cpuDeciding )
		{
			_root.gPlayClicks++;
			
			gameRoot.PlaySound( gameRoot.sndSelectPiece );
			
			if( _root.gPlayPieceAsCross == true )
			{
				_root.gPlayPieceAsCross = false;
				
				selectedPiece = -1;
				playerModel = Instantiate(crossPrefab, this.transform.position, this.transform.rotation) as GameObject;
				playerModel.transform.parent = mainGameObject.transform;
				
				greenExplosion = Instantiate(greenGameObjects[explosionIndex], this.transform.position, this.transform.rotation) as GameObject;
				Vector3 rotVals = greenExplosion.transform.eulerAngles;
				rotVals.x = 90;
				greenExplosion.transform.eulerAngles = rotVals;
				Vector3 posVals = greenExplosion.transform.position;
				posVals.z = posVals.z - 0.25f;
				greenExplosion.transform.position = posVals;
				greenExplosion.transform.parent = mainGameObject.transform;
			}
			else
			{
				_root.gPlayPieceAsCross = true;
				
				selectedPiece = 1;
				playerModel = Instantiate(zeroPrefab, this.transform.position, this.transform.rotation) as GameObject;
				playerModel.transform.parent = mainGameObject.transform;
				
				redExplosion = Instantiate(redGameObjects[explosionIndex], this.transform.position, this.transform.rotation) as GameObject;
				Vector3 rotVals2 = redExplosion.transform.eulerAngles;
				rotVals2.x = 90;
				redExplosion.transform.eulerAngles = rotVals2;
				Vector3 posVals2 = redExplosion.transform.position;
				posVals2.z = posVals2.z - 0.25f;
				redExplosion.transform.position = posVals2;
				redExplosion.transform.parent = mainGameObject.transform;
			}
			
			// checkWin runs before selected is set; on a win or draw it has already marked every
			// square selected.
			_root.checkWin();
			
			selected = true;
		}
	}
	
	public virtual void onRollOver()
	{
	}
	
	public virtual void onRollOut()
	{
	}
}
