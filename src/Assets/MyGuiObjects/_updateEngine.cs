using System;
using UnityEngine;

/// <summary>
/// Holds no members; attaching it adds no behaviour of its own.
/// </summary>
[Serializable]
public class _updateEngine : MonoBehaviour
{
}
