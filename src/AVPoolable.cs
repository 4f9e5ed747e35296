/*
 * Lets a pooled component report its own return through the returnedToPool callback, with virtual
 * hooks for spawning and returning.
 */
using UnityEngine;

public class AVPoolable : MonoBehaviour
{
    public UnityEngine.Events.UnityAction<AVPoolable> returnedToPool;

    public AVPoolable()
    {
    }

    public virtual void ReturnToPool()
    {
        if (returnedToPool != null)
        {
            returnedToPool(this);
        }
    }

    public virtual void SpawnedFromPool()
    {
    }

}
