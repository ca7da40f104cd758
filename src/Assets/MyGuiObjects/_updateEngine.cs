using System;
using UnityEngine;

[Serializable]
public class _updateEngine : MonoBehaviour
{
    public _updateEngine()
    {
    }

    void Main()
    {
    }
}
