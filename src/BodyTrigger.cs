using UnityEngine;

/// <summary>
/// Sits on the bike: meeting the finish opens the rate prompt until it is answered for good, else
/// the level-complete panel.
/// </summary>
public class BodyTrigger : MonoBehaviour {
	public static BodyTrigger instance;

	void Start ()
	{
		instance = this;
	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Finish")
		{
			if (PlayerPrefs.GetInt ("NotShowEver") == 0)
			{
				GameManager.instance.Rate_Us ();
			}
			else
			{
				Level_Complete ();
			}
		}
	}

	public void Level_Complete ()
	{
		GameManager.instance.LevelComplete.SetActive (true);
	}
}
