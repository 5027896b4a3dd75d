using UnityEngine;
using System.Collections.Generic;

[System.Serializable]// resource of bike prefabs
public class ResourceBikePrefabs : MonoBehaviour {
 //   static instance of ResourceBikePrefabs, which allows it to be accessed by any other script.
    [System.NonSerialized]
    public static ResourceBikePrefabs Instance;
    
[Header("BikePrefabs")]
public List<GameObject>listBikes;

    public virtual void Awake() {

        // When a scene loads a second copy, that copy destroys itself, so the first list of bikes
        // stays the shared one across scenes.
        if (Instance)
            Destroy(gameObject);
        else {
            Instance = this;
            DontDestroyOnLoad(this);
        }

    }
}
