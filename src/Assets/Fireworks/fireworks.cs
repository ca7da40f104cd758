/*
 * Spawns a randomly chosen firework prefab at this object's position on a countdown while active.
 * Each spawned copy is shifted along each axis by a random whole amount plus a fixed offset. Start
 * caches the object and zeroes the countdown. Update decrements the countdown once per frame and,
 * when it reaches zero, instantiates a copy, scatters it and re-arms the countdown. StartFireworks
 * and StopFireworks only flip the flag that Update checks.
 */
using System;
using UnityEngine;

[Serializable]
public class fireworks : MonoBehaviour
{
    public bool activeBool;
    private GameObject myGameObject;
    private float initialX;
    private float initialY;
    private float initialZ;
    /// <summary>
    /// Frames left until the next spawn. It only counts down while activeBool is set, so stopping
    /// freezes it rather than resetting it.
    /// </summary>
    private int decisionDelay;
    public int minDelay;
    public int maxDelay;
    public int xVariance;
    public int yVariance;
    public int zVariance;
    public GameObject[] fireworkArray;
    public int selectFirework;
    public float xOffset;
    public float yOffset;
    public float zOffset;

    public fireworks()
    {
        minDelay = 10;
        maxDelay = 500;
        xVariance = 10;
        yVariance = 10;
        zVariance = 10;
    }

    public virtual void Start()
    {
        myGameObject = this.gameObject;
        initialX = myGameObject.transform.position.x;
        initialY = myGameObject.transform.position.y;
        initialZ = myGameObject.transform.position.z;
        // Zero makes the first active Update count down to -1 and spawn at once.
        decisionDelay = 0;
    }

    public virtual void Update()
    {
        if (activeBool)
        {
            decisionDelay--;
            if (decisionDelay <= 0)
            {
                // Random.value lies in 0..1, so with 4 prefabs this is Round(0..3). The first and
                // last index get about half the chance of the middle ones, because rounding
                // reaches them from one side only. The array must hold at least one prefab.
                selectFirework = (int)Mathf.Round(UnityEngine.Random.value * (fireworkArray.Length - 1));
                GameObject newFirework = fireworkArray[selectFirework];
                GameObject newObject = UnityEngine.Object.Instantiate(newFirework, myGameObject.transform.position, myGameObject.transform.rotation) as GameObject;
                // Rounding a 0..1 value picks a direction about half the time each: 0 moves the
                // copy down the axis and 1 moves it up. With xVariance 10 the shift is a whole
                // number from 0 to 10, and xOffset is added in both branches.
                int xDirection = (int)Mathf.Round(UnityEngine.Random.value);
                if (xDirection == 0)
                {
                    Vector3 position = newObject.transform.position;
                    position.x = position.x - Mathf.Round(UnityEngine.Random.value * xVariance) + xOffset;
                    newObject.transform.position = position;
                }
                else
                {
                    Vector3 position = newObject.transform.position;
                    position.x = position.x + Mathf.Round(UnityEngine.Random.value * xVariance) + xOffset;
                    newObject.transform.position = position;
                }
                int yDirection = (int)Mathf.Round(UnityEngine.Random.value);
                if (yDirection == 0)
                {
                    Vector3 position = newObject.transform.position;
                    position.y = position.y - Mathf.Round(UnityEngine.Random.value * yVariance) + yOffset;
                    newObject.transform.position = position;
                }
                else
                {
                    Vector3 position = newObject.transform.position;
                    position.y = position.y + Mathf.Round(UnityEngine.Random.value * yVariance) + yOffset;
                    newObject.transform.position = position;
                }
                int zDirection = (int)Mathf.Round(UnityEngine.Random.value);
                if (zDirection == 0)
                {
                    Vector3 position = newObject.transform.position;
                    position.z = position.z - Mathf.Round(UnityEngine.Random.value * zVariance) + zOffset;
                    newObject.transform.position = position;
                }
                else
                {
                    Vector3 position = newObject.transform.position;
                    position.z = position.z + Mathf.Round(UnityEngine.Random.value * zVariance) + zOffset;
                    newObject.transform.position = position;
                }
                // Next wait in frames. With the defaults, 10 + Round(0..500) gives 10 to 510, so
                // maxDelay adds to minDelay rather than capping the total.
                decisionDelay = (int)(minDelay + Mathf.Round(UnityEngine.Random.value * maxDelay));
            }
        }
    }

    public virtual void StopFireworks()
    {
        activeBool = false;
    }

    public virtual void StartFireworks()
    {
        activeBool = true;
    }
}
