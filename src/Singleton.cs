using UnityEngine;

/// <summary>
/// Returns the first T found in the scene, or creates one. Later reads reuse the stored reference
/// until that object is destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

//Define a static instance variable.
protected static T instance;

public Singleton() {
}

//Define a read-only lockobject so we can manually make sure the instance
//cannot be instantiated on multiple threads with narrow timing.
private static readonly object padlock = new object();

//Define the instance to be a property.
public static T Instance {
    get {
        //If our instance has not been assigned already, make sure a new one cannot interrupt it half-way through.
        lock (padlock) {
            if (instance == null) {
                // Searches the loaded scenes for an existing T before creating one. Inactive
                // objects are not found by this search.
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null) {
                    Debug.LogWarning("An instance of " + typeof(T) +
                        " was needed in the scene, but there is none, so one was created");
                    // With no T present, a new GameObject is created with T added to it, so
                    // callers always get a non-null instance.
                    GameObject singletonObject = new GameObject();
                    instance = singletonObject.AddComponent<T>();
                }
            }
        }
        return instance;
    }
}
}
