/*
 * Reuses prefab instances. CreatePooled hands back a kept, inactive instance of the same prefab,
 * moved and reactivated, or instantiates a new one and records its prefab. DestroyPooled
 * deactivates and keeps recorded instances and destroys any other object.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolManager
{
	private static Dictionary<GameObject, GameObject> _prefabOf = new Dictionary<GameObject, GameObject>();
	private static List<GameObject> _kept = new List<GameObject>();

	public static GameObject CreatePooled(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		// Every kept object was recorded in _prefabOf before DestroyPooled kept it, so this lookup
		// cannot miss; the earliest kept match is reused.
		GameObject pooled = _kept.Find(obj => _prefabOf[obj] == prefab);
		if (pooled == null) {
			pooled = Object.Instantiate(prefab, position, rotation);
			_prefabOf[pooled] = prefab;
			return pooled;
		}
		_kept.Remove(pooled);
		pooled.transform.position = position;
		pooled.transform.rotation = rotation;
		pooled.SetActive(true);
		return pooled;
	}

	/// <summary>
	/// Keeps an object that CreatePooled made, inactive; destroys any other.
	/// </summary>
	public static void DestroyPooled(GameObject obj)
	{
		if (!_prefabOf.ContainsKey(obj)) {
			Object.Destroy(obj);
			return;
		}
		obj.SetActive(false);
		_kept.Add(obj);
	}
}
