using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : Component
{

	private static T _instance;
	
	public static T Instance {
		get{ 
			// Lazily finds an existing instance, or creates a hidden one that persists.
			if (_instance == null) 			
			{
				_instance = FindObjectOfType(typeof(T)) as T; 
				if (_instance == null) 
				{
					_instance = new GameObject().AddComponent(typeof(T)) as T;					
					// The created object is hidden and not saved with the scene.
					_instance.gameObject.hideFlags = HideFlags.HideAndDontSave;
				}
			}
			return _instance; 
		}
	}
	
	public virtual void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		// The first instance to wake becomes the singleton (it may already be it, found lazily before
		// its Awake); any later duplicate destroys its own object.
		if (_instance == null) 
		{
			_instance = this as T;		
		} 
		else if (_instance != this)
		{
			Destroy(this.gameObject);		
		}

	}

}
