/*
 * Plays the CPU's moves in one-player mode. checkWin starts selectionMade as a coroutine, which
 * sets cpuDeciding (this blocks human presses), waits, then picks a square and presses it through
 * clickSquareScript.onPressUp, so a CPU move follows the same path as a human press. chooseSquare
 * mixes random picks with line-based picks from consideredChoice, which favours lines already
 * holding two pieces of one kind.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class cpuOpponent : MonoBehaviour {
	
	public bool cpuDeciding;

	public virtual void Start()
	{
		cpuDeciding = false;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator selectionMade()
	{
		// compute choice //
		cpuDeciding = true;
		
		// Waits 1.5 s, then polls once a second while a round is over, before clearing
		// cpuDeciding.
		yield return new WaitForSeconds(1.5f);
		
		while( _root.gamePaused )
			yield return new WaitForSeconds(1);
		
		cpuDeciding = false;
		
		// When gGameRestarted is true this move is skipped; either way the flag is cleared
		// afterwards.
		if( _root.gGameRestarted == false )
		{
			GameObject selectedSquare = chooseSquare();
			clickSquareScript scriptObj = selectedSquare.GetComponent<clickSquareScript>();
			
			scriptObj.onPressUp();
		}
		
		_root.gGameRestarted = false;
	}
	
	public virtual GameObject chooseSquare()
	{
		GameObject pieceToPlay;
		
		// Random.value * 100 rounded gives 0 to 100; 15 or less picks any empty square, otherwise
		// values 71 to 100 choose offensive play and the rest defensive.
		int random1 = (int)Mathf.Round(Random.value * 100);
		
		if( random1 <= 15 )
		{
			// random choice //
			pieceToPlay = chooseRandomly();
		}
		else
		{
			// considered choice //
			int random2 = (int)Mathf.Round(Random.value * 100);
			
			if( random2 > 70 )
			{
				// offensive choice //
				pieceToPlay = consideredChoice( _root.gPlayPieceAsCross, "offensive" );
			}
			else
			{
				// defensive choice //
				pieceToPlay = consideredChoice( _root.gPlayPieceAsCross, "defensive" );
			}
		}
		
		return pieceToPlay;
	}
	
	public virtual GameObject consideredChoice(bool cpuIsCross, string playType)
	{
		// square groups
		Array oneInLine = new Array();
		Array twoInLine = new Array();
		
		Array winningPatternArray;
		string winningPatternElement;
		clickSquareScript clickSquareInstance;
		int countFilledItems;
		int countOppFilledItems;
		
		int i;
		int j;
		
		// flip through variations //
		for( i = 0; i < _root.gWinningPatternsArray.length; i++ )
		{
			winningPatternArray = _root.gWinningPatternsArray[i] as Array;
			countFilledItems = 0;
			countOppFilledItems = 0;
			
			// flip through per variation //
			for( j = 0; j < winningPatternArray.length; j++ )
			{
				winningPatternElement = winningPatternArray[j] as string;
				
				GameObject myGameObject = _root.gGamePiecesHash[winningPatternElement] as GameObject;
				
				clickSquareInstance = myGameObject.GetComponent<clickSquareScript>();
				
				// check if piece was selected
				if( clickSquareInstance.selectedPiece == -1 )
					countFilledItems++;
				else if( clickSquareInstance.selectedPiece == 1 )
					countOppFilledItems++;
			}
			
			// Only lines holding one kind of piece are kept, since a line holding both can no
			// longer be won.
			if( (countFilledItems > 0 && countOppFilledItems == 0) ||
				(countOppFilledItems > 0 && countFilledItems == 0) )
			{
				// offensive //
				if( playType == "offensive" )
				{
					if( cpuIsCross == false )
					{
						// look for chance to win //
						if( countOppFilledItems == 1 )
							oneInLine.Push(winningPatternArray);
						else if( countOppFilledItems == 2 )
							twoInLine.Push(winningPatternArray);
					}
					else
					{
						if( countFilledItems == 1 )
							oneInLine.Push(winningPatternArray);
						else if( countFilledItems == 2 )
							twoInLine.Push(winningPatternArray);
					}
				}
				// defensive //
				else if( playType == "defensive" )
				{
					if( cpuIsCross == false )
					{
						Debug.Log("human is a cross");
						// if the cpu is a zero //
						if( countFilledItems == 1 )
							oneInLine.Push(winningPatternArray);
						else if( countFilledItems == 2 )
							twoInLine.Push(winningPatternArray);
					}
					else
					{
						// if the cpu is a cross //
						if( countOppFilledItems == 1 )
							oneInLine.Push(winningPatternArray);
						else if( countOppFilledItems == 2 )
							twoInLine.Push(winningPatternArray);
					}
				}
			}
		}
		
		
		GameObject outputObject;
		
		// A line with two pieces comes first, so the CPU completes or blocks it; with both groups
		// empty, any empty square is taken.
		if( twoInLine.length > 0 )
		{
			outputObject = selectRandomFromGroup(twoInLine);
		}
		else if( oneInLine.length > 0 )
		{
			Debug.Log("trying one in line");
			outputObject = selectRandomFromGroup(oneInLine);
		}
		else
		{
			Debug.Log("trying a random");
			outputObject = chooseRandomly();
		}
		
		return outputObject;
	}
	
	public virtual GameObject selectRandomFromGroup(Array possibleSelections)
	{
		// Rounding Random.value * (n - 1) gives the first and last index half the weight of the
		// others; for example, with three lines, index 1 comes up about half the time.
		int arrayElementRandom = (int)Mathf.Round(Random.value * (possibleSelections.length - 1));
		
		string winningPatternElement;
		clickSquareScript clickSquareInstance;
		
		Array selectionGroup = new Array();
		
		Array sArray = possibleSelections[arrayElementRandom] as Array;
		int i;
		
		for( i = 0; i < sArray.length; i++ )
		{
			winningPatternElement = sArray[i] as string;
			
			GameObject myGameObject = _root.gGamePiecesHash[winningPatternElement] as GameObject;
			
			clickSquareInstance = myGameObject.GetComponent<clickSquareScript>();
			
			// Kept lines hold one or two pieces of a single kind, so at least one square is empty.
			if( clickSquareInstance.selectedPiece == 0 )
				selectionGroup.Push(myGameObject);
		}
		
		int randomSelection = (int)Mathf.Round(Random.value * (selectionGroup.length - 1));
		
		return selectionGroup[randomSelection] as GameObject;
	}
	
	public virtual GameObject chooseRandomly()
	{
		Array emptyPositionsArray = new Array();
		
		// sort empty and filled squares //
		foreach (object key in _root.gGamePiecesHash.Keys)
		{
			GameObject gameObject = _root.gGamePiecesHash[key] as GameObject;
			clickSquareScript game_clickSquareScript = gameObject.GetComponent<clickSquareScript>();
			
			if( game_clickSquareScript.selectedPiece == 0 )
				emptyPositionsArray.Push(gameObject);
		}
		
		
		// Uses the same rounded index as selectRandomFromGroup, over all empty squares.
		int arrayRandom = (int)Mathf.Round(Random.value * (emptyPositionsArray.length - 1));
		return emptyPositionsArray[arrayRandom] as GameObject;
	}
}
