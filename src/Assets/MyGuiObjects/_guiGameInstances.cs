using System;
using UnityEngine;

[Serializable]
public class _guiGameInstances : MonoBehaviour
{
    public _guiGameInstances()
    {
    }

    void Main()
    {
    }
}
