using UnityEngine;

/// <summary>
/// Scene 0, where the game starts: no music object has survived a scene load yet, so music.Awake
/// is told to keep the menu's one, and the menu is loaded.
/// </summary>
public class Splash : MonoBehaviour {

	void Start ()
	{
		PlayerPrefs.SetInt ("ForDestroyGameObject", 0);
		Application.LoadLevel (1);
	}
}
