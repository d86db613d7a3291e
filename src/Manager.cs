using UnityEngine;

/// <summary>
/// A scene's one manager of type T.
/// </summary>
public class Manager<T> : MonoBehaviour where T : Manager<T>
{
	public static T Instance { get; private set; }

	protected virtual void Awake()
	{
		Instance = (T)this;
	}
}
