using System.Collections;
using UnityEngine;

/// <summary>
/// Loads scenes and tells the caller when it is done.
/// </summary>
public class SceneManager : SingeltonBase<SceneManager>
{
	/// <summary>
	/// The menu scene's name.
	/// </summary>
	public string MenuScene = "MainMenu";

	/// <summary>
	/// Loads scene, then sends callback to caller once the scene's objects have started; the
	/// caller has to outlive the load (be kept by DontDestroyOnLoad) to receive it.
	/// </summary>
	public void LoadScene(string scene, GameObject caller, string callback)
	{
		Application.LoadLevel(scene);
		StartCoroutine(SendWhenLoaded(caller, callback));
	}

	IEnumerator SendWhenLoaded(GameObject caller, string callback)
	{
		yield return null;
		caller.SendMessage(callback);
	}
}
