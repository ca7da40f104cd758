/*
 * Moves this object, or its parent when affectParent is set, through positionsList one target at a
 * time while activeBool is true, using the speedList entry at the same index as each step's speed.
 * Position is kept in currentX/Y/Z, seeded from the start position and written to the transform
 * every frame, so any other move of the transform is overwritten while active. repeatAction
 * decides what follows the last target: a positive count replays the list that many more times, 0
 * stops, and a negative value loops forever.
 */
using UnityEngine;

[System.Serializable]
public class moveObject : MonoBehaviour {
	
	public bool affectParent;
	
	public bool activeBool;

	public bool easeOut;
	
	/// <summary>
	/// speedList must be at least as long as positionsList, since both are indexed by sequenceInc.
	/// </summary>
	public Vector3[] positionsList;
	public float[] speedList;
	
	/// <summary>
	/// With 2, the list runs three times: the ends of passes one and two restart and decrement the
	/// count, and the end of pass three finds 0 and stops.
	/// </summary>
	public int repeatAction = -1;

	private GameObject myGameObject;
	
	private float initialX;
	private float initialY;
	private float initialZ;
	
	private float currentX;
	private float currentY;
	private float currentZ;
	
	private int allStopped;
	private int sequenceInc;
	
	public virtual void Start()
	{
		if( affectParent == true )
			myGameObject = this.gameObject.transform.parent.gameObject;
		else
			myGameObject = this.gameObject;
		
		initialX = myGameObject.transform.position.x;
		initialY = myGameObject.transform.position.y;
		initialZ = myGameObject.transform.position.z;
		
		currentX = initialX;
		currentY = initialY;
		currentZ = initialZ;
	}
	
	public virtual void Update()
	{
		if( activeBool == true )
		{
			// check and assign current speed //
			float speed = speedList[sequenceInc];
			
			// check and assign current moving position //
			Vector3 movingPosition = positionsList[sequenceInc];
			
			// easing out //
			if( easeOut )
			{
				// Each frame covers 1/(1+speed) of the remaining gap; for example, speed 4 moves a
				// fifth of it, and speed 0 jumps straight to the target. Speeds are per frame, not
				// per second.
				currentX += (movingPosition.x - currentX) / (1 + speed);
				currentY += (movingPosition.y - currentY) / (1 + speed);
				currentZ += (movingPosition.z - currentZ) / (1 + speed);
			}
			else
			{
				float distance;
				
				// horizontal pos
				distance = movingPosition.x - currentX;
				// Linear mode steps by at most speed per axis, so it never overshoots.
				if( distance > 0 )
					currentX += Mathf.Min(speed, distance);
				else
					currentX -= Mathf.Min(speed, -distance);
				
				// vertical pos
				distance = movingPosition.y - currentY;
				if( distance > 0 )
					currentY += Mathf.Min(speed, distance);
				else
					currentY -= Mathf.Min(speed, -distance);
				
				// z pos
				distance = movingPosition.z - currentZ;
				if( distance > 0 )
					currentZ += Mathf.Min(speed, distance);
				else
					currentZ -= Mathf.Min(speed, -distance);
			}
			
			// check if vars are more precise than specified gamma value //
			float gamma = 0.01f;
			
			allStopped = 0;
			
			// Within 0.01 an axis snaps to the target, since easing alone would only approach it;
			// all three axes snapped ends the step.
			if( Mathf.Abs(movingPosition.x - currentX) < gamma )
			{
				allStopped += 1;
				currentX = movingPosition.x;
			}
			
			if( Mathf.Abs(movingPosition.y - currentY) < gamma )
			{
				allStopped += 1;
				currentY = movingPosition.y;
			}
			
			if( Mathf.Abs(movingPosition.z - currentZ) < gamma )
			{
				allStopped += 1;
				currentZ = movingPosition.z;
			}
			
			// update position vector //
			Vector3 position = myGameObject.transform.position;
			position.x = currentX;
			myGameObject.transform.position = position;
			position = myGameObject.transform.position;
			position.y = currentY;
			myGameObject.transform.position = position;
			position = myGameObject.transform.position;
			position.z = currentZ;
			myGameObject.transform.position = position;
			
			// check if animation was finished per step
			if( allStopped == 3 )
			{
				
				// check for more animation steps
				if( positionsList.Length - 1 > sequenceInc )
				{
					sequenceInc++;
				}
				else if( repeatAction > 0 )
				{
					sequenceInc = 0;
					repeatAction -= 1;
				}
				else if( repeatAction == 0 )
				{
					StopMove();
				}
				else
				{
					sequenceInc = 0;
				}
			}
		}
	}
	
	public virtual void StopMove()
	{
		activeBool = false;
	}
	
	public virtual void StartMove()
	{
		activeBool = true;
	}
	
	/// <summary>
	/// Does not change activeBool, so an active move resumes from the first target.
	/// </summary>
	public virtual void ResetPosition()
	{
		// back to stored initial position //
		currentX = initialX;
		currentY = initialY;
		currentZ = initialZ;
		myGameObject.transform.position = new Vector3(initialX, initialY, initialZ);
		
		// start the sequence over //
		sequenceInc = 0;
	}
	

}
