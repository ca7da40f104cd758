using System;
using UnityEngine;

[Serializable]
public class fireworks : MonoBehaviour
{
    public bool activeBool;
    private GameObject myGameObject;
    private float initailX;
    private float initialY;
    private float initialZ;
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
        initailX = myGameObject.transform.position.x;
        initialY = myGameObject.transform.position.y;
        initialZ = myGameObject.transform.position.z;
        decisionDelay = 0;
    }

    public virtual void Update()
    {
        if (activeBool)
        {
            decisionDelay--;
            if (decisionDelay <= 0)
            {
                selectFirework = (int)Mathf.Round(UnityEngine.Random.value * (fireworkArray.Length - 1));
                GameObject newFirework = fireworkArray[selectFirework] as GameObject;
                GameObject newObject = UnityEngine.Object.Instantiate(newFirework, myGameObject.transform.position, myGameObject.transform.rotation) as GameObject;
                int whichWay = (int)Mathf.Round(UnityEngine.Random.value);
                int xDirection;
                if (whichWay == 0)
                {
                    float current = newObject.transform.position.x - Mathf.Round(UnityEngine.Random.value * xVariance) + xOffset;
                    Vector3 position = newObject.transform.position;
                    float newX = current;
                    position.x = newX;
                    newObject.transform.position = position;
                }
                else
                {
                    float current2 = newObject.transform.position.x + Mathf.Round(UnityEngine.Random.value * xVariance) + xOffset;
                    Vector3 position = newObject.transform.position;
                    float newX = current2;
                    position.x = newX;
                    newObject.transform.position = position;
                }
                xDirection = (int)Mathf.Round(UnityEngine.Random.value);
                int yDirection;
                if (xDirection == 0)
                {
                    float current3 = newObject.transform.position.y - Mathf.Round(UnityEngine.Random.value * yVariance) + yOffset;
                    Vector3 position = newObject.transform.position;
                    float newY = current3;
                    position.y = newY;
                    newObject.transform.position = position;
                }
                else
                {
                    float current4 = newObject.transform.position.y + Mathf.Round(UnityEngine.Random.value * yVariance) + yOffset;
                    Vector3 position = newObject.transform.position;
                    float newY = current4;
                    position.y = newY;
                    newObject.transform.position = position;
                }
                yDirection = (int)Mathf.Round(UnityEngine.Random.value);
                if (yDirection == 0)
                {
                    float current5 = newObject.transform.position.z - Mathf.Round(UnityEngine.Random.value * zVariance) + zOffset;
                    Vector3 position = newObject.transform.position;
                    float newZ = current5;
                    position.z = newZ;
                    newObject.transform.position = position;
                }
                else
                {
                    float current6 = newObject.transform.position.z + Mathf.Round(UnityEngine.Random.value * zVariance) + zOffset;
                    Vector3 position = newObject.transform.position;
                    float newZ = current6;
                    position.z = newZ;
                    newObject.transform.position = position;
                }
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

    void Main()
    {
    }
}
