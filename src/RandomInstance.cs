/*
 * Spawns one randomly picked prefab from the object pool at this object's position and rotation,
 * tells listeners, then returns this spawner to the pool.
 */
using UnityEngine;

public class RandomInstance : MonoBehaviour {
    
    public GameObject[] prefabs;
    public bool createOnStart = true;
    public bool autoDestruct = true;
    public bool isLocal = true;
    
    private Transform _transform;
    
    
    public delegate void InstanceCreatedHandler ( GameObject instance );
    /// <summary>
    /// The empty default handler lets the event be raised without subscribers.
    /// </summary>
    public event InstanceCreatedHandler InstanceCreated = (GameObject instance) => {};
    
    protected void Awake () {
        _transform = transform;
    }
    protected virtual void Start () {
        if (createOnStart) {
            CreateInstance();
        }
        if (autoDestruct) {
            ObjectPoolManager.DestroyPooled(this.gameObject);
        }
    }
    
    public void CreateInstance () {
        // The integer Range excludes its maximum, so the index always lands inside the array.
        int index = Random.Range(0, prefabs.Length);
        GameObject instance = ObjectPoolManager.CreatePooled(prefabs[index], _transform.position, _transform.rotation);
        if (isLocal) {
            // A self-destructing spawner leaves the pool, so the instance attaches to its parent
            // instead.
            instance.transform.parent = autoDestruct ? _transform.parent : _transform;
        }
        
        InstanceCreated(instance);
    }
}
