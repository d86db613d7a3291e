/// <summary>
/// A manager whose object is kept across scene loads.
/// </summary>
public class PersistentManager<T> : Manager<T> where T : Manager<T>
{
	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}
}
