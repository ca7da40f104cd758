using UnityEngine;

/// <summary>
/// Rotates toward each absolute target in degreesToTurn in turn. degreesToTurn and speedList are
/// indexed together, so speedList needs at least as many entries.
/// </summary>
[System.Serializable]
public class rotateObject : MonoBehaviour {


	//----------------------------------------
	//  Basic Rotation script.
	//  Add this script to an object
	//  to give it the ability to
	// rotate until a stop number
	// has been achieved.
	//----------------------------------------
	 

	
	public bool affectParent;
	public bool activeBool;
	public bool easeOut;
	
	public Vector3[] degreesToTurn ;   //degrees to finally rotate.
	public float[] speedList;      //speed at which rotation reaches endpoint.

	private GameObject myGameObject; //game object pointer/helper variable.
	private float initialXRot; //store initial rotation.
	private float initialYRot; //store initial rotation.
	private float initialZRot; //store initial rotation.
	private float currentXRot; //incrementally increased rotations per update.
	private float currentYRot; //incrementally increased rotations per update.
	private float currentZRot; //incrementally increased rotations per update.
	private int allStopped; //indicates if rotations have stopped.
	private int sequenceInc; //number used to increment sequences.
	public int repeatAction = -1;  // how many times degreesToTurn cycle is repeated. -1 = infinite.

	public void  Start (){
		if (affectParent){
			// Needs a parent when affectParent is set.
			myGameObject = gameObject.transform.parent.gameObject; //acquire a pointer.
		}else{
			myGameObject = gameObject; //acquire a pointer.
		}	
		// eulerAngles reads back in the 0 to 360 range, and targets are approached numerically
		// from there, not by the shortest turn.
		initialXRot = myGameObject.transform.eulerAngles.x;	//store initial rotations.
		initialYRot = myGameObject.transform.eulerAngles.y;
		initialZRot = myGameObject.transform.eulerAngles.z;
		
		currentXRot = initialXRot;
		currentYRot = initialYRot;
		currentZRot = initialZRot;

	}
	
	public void  Update (){
		if(activeBool){
			float speed = speedList[sequenceInc];  //defines speed.
			Vector3 endGoal = degreesToTurn[sequenceInc];  //endGoal.

			if (easeOut){//if easeOut is true.
				// Each frame covers 1/(1 + speed) of the remaining gap: speed 4 moves 20%, and
				// speed 0 jumps straight to the goal. A larger speed is slower here, unlike the
				// linear branch.
				currentXRot += (endGoal.x - currentXRot) / (1 + speed); //incrementally ease to desired value.
				currentYRot += (endGoal.y - currentYRot) / (1 + speed);//incrementally ease to desired value.
				currentZRot += (endGoal.z - currentZRot) / (1 + speed);//incrementally ease to desired value.
			}else{//if easeOut is false.
				//increment up if endGoal is greater than current value.
				if ((endGoal.x - currentXRot) > 0){
					// Steps speed degrees per frame, capped so it lands on the goal without
					// overshoot. There is no deltaTime, so the pace follows the frame rate.
					currentXRot += Mathf.Min(speed, endGoal.x - currentXRot);
				}else{//else, decrement.
					currentXRot -= Mathf.Min(speed, currentXRot - endGoal.x);
				}
				if ((endGoal.y - currentYRot) > 0){
					currentYRot += Mathf.Min(speed, endGoal.y - currentYRot);
				}else{
					currentYRot -= Mathf.Min(speed, currentYRot - endGoal.y);
				}
				if ((endGoal.z - currentZRot) > 0){
					currentZRot += Mathf.Min(speed, endGoal.z - currentZRot);
				}else{
					currentZRot -= Mathf.Min(speed, currentZRot - endGoal.z);
				}
			}
			
			float precision = 0.01f;
			allStopped = 0;
			// Within 0.01 the axis snaps to the goal, since easing alone would only keep
			// approaching it.
			if(Mathf.Abs(endGoal.x - currentXRot) < precision){//if we've arrived.
				allStopped++;//increment flag.
				currentXRot = endGoal.x;//stay at endGoal.
			}
			if(Mathf.Abs(endGoal.y - currentYRot) < precision){
				allStopped++;
				currentYRot = endGoal.y;
			}
			if(Mathf.Abs(endGoal.z - currentZRot) < precision){
				allStopped++;
				currentZRot = endGoal.z;
			}
			myGameObject.transform.eulerAngles = new Vector3(currentXRot, currentYRot, currentZRot);//rotate accordingly.
			
			if (allStopped == 3){//if all three axis have stopped.
				if((degreesToTurn.Length-1) > sequenceInc){//if not at end of vector, increment.
					sequenceInc++;
				}else{//else if at the end...
					// repeatAction n gives n + 1 passes in all. Any negative value loops forever.
					if(repeatAction > 0){
						sequenceInc = 0;
						repeatAction--;
					}else if (repeatAction == 0){
						StopRotation();
					}else{
						sequenceInc = 0;
					}
				}
			}
		}
	}
	
		public void  StopRotation (){
		activeBool = false;
	}
	
	public void  StartRotation (){
		activeBool = true;
	}
	
	/// <summary>
	/// Leaves activeBool and repeatAction unchanged.
	/// </summary>
	public void  ResetRotation (){
		currentXRot = initialXRot;//back to stored initial rotations.
		currentYRot = initialYRot;
		currentZRot = initialZRot;
		myGameObject.transform.eulerAngles = new Vector3(initialXRot, initialYRot, initialZRot);
		sequenceInc = 0;//start the sequence over.
	}
}
