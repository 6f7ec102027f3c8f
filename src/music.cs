/*
 * Keeps this music object across scene loads, or, when the saved flag is set, destroys it and
 * disables the audio on musiconoff.
 */
using UnityEngine;

public class music : MonoBehaviour {
	
	void Awake () 
	{
		if (PlayerPrefs.GetInt ("ForDestroyGameObject") == 0) {
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyObject(gameObject);
			GameObject.Find ("musiconoff").GetComponent<AudioSource>().enabled = false;
		}
	}

	void Start () 
	{
		
	}

	void Update () 
	{
				
	}
}
