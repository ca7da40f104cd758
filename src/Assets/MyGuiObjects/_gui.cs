using System;
using UnityEngine;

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
