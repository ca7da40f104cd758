using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class _gui : MonoBehaviour
{
    public _gui()
    {
    }

    void Main()
    {
    }
}
