/*
 * An empty serializable component that adds no fields or behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class _guiIntroInstances : MonoBehaviour {}
