using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	
	// The one T of the scene, made on first use when the scene has none.
	public static T Instance {
		get {
			T instance = FindObjectOfType<T>();
			if(instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
