using System;
using UnityEngine;
using Boo.Lang.Runtime;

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
