using UnityEngine;

/// <summary>
/// Marks a frame that a card drops into.
/// </summary>
public class FrameDad : MonoBehaviour
{
}
