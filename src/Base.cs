using UnityEngine;

/// <summary>
/// The game's base class for its behaviours.
/// </summary>
public class Base : MonoBehaviour
{
}
