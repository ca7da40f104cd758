/*
 * Swings the object's yaw back and forth on a sine wave of accumulating phase, easing halfway
 * toward each target. StartWave resets the phase and enables motion. StopWave only sets a flag,
 * and Update snaps back to the starting yaw and deactivates once its stop test passes.
 */
using System;
using UnityEngine;

[Serializable]
public class waveConstrained : MonoBehaviour
{
	public bool activeBool;
	public float constrainH;
	public float constrainV;
	public float speedH;
	public float speedY;
	float initialH;
	float initialV;
	float leftLimit;
	float rightLimit;
	float currentH;
	float currentV;
	float incH;
	float incV;
	GameObject myGameObject;
	bool tryingToStop;
	public virtual  void Start()
	{
		myGameObject = gameObject;
		initialH = myGameObject.transform.eulerAngles.y;
		initialV = myGameObject.transform.eulerAngles.x;
		leftLimit = initialH - constrainH;
		rightLimit = initialV - constrainV;
		currentH = initialH;
		currentV = initialV;
	}
	public virtual  void Update()
	{
		if (activeBool)
		{
			// Phase grows by speedH per frame, so swing speed depends on frame rate.
			incH += speedH;
			var newValueH = Mathf.Sin(incH) * constrainH;
			// Easing halfway: from 0 toward target 10 gives 5, then 7.5, 8.75.
			currentH += (newValueH - currentH) / 2;
			var angles = myGameObject.transform.eulerAngles;
			angles.y = currentH;
			myGameObject.transform.eulerAngles = angles;
			if (tryingToStop)
			{
				// Stopping waits for this test instead of halting mid-swing.
				if (Mathf.Abs(currentH) - initialH < 1)
				{
					var restAngles = myGameObject.transform.eulerAngles;
					restAngles.y = initialH;
					myGameObject.transform.eulerAngles = restAngles;
					activeBool = false;
				}
			}
		}
	}
	public virtual  void StopWave()
	{
		tryingToStop = true;
	}
	public virtual  void StartWave()
	{
		incH = 0;
		currentH = initialH;
		activeBool = true;
		tryingToStop = false;
	}
}
