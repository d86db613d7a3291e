/*
 * Jumps its transform to the last point of path, which must not be empty.
 */
using UnityEngine;

public class SplinePathFollower : MonoBehaviour
{
	public Vector3[] path;

	public void MoveToEnd()
	{
		transform.position = path[path.Length - 1];
	}
}
