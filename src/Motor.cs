/*
 * Holds a movement direction that input code sets; the component moves nothing itself.
 */
using UnityEngine;

public class Motor : MonoBehaviour
{
	public Vector3 movementDirection;
}
