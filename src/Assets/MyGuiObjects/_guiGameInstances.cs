using System;
using UnityEngine;
using Boo.Lang.Runtime;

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
