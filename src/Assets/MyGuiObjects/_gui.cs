/*
 * Empty MonoBehaviour with no members or behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class _gui : MonoBehaviour
{
}
