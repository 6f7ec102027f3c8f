/*
 * Ends the run when the head hits or enters anything but a coin: it sets the MenuScript fail
 * reason and the static headBroken flag, then opens the fail panel 1.5 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadBreakCheck : MonoBehaviour {
	public static bool  headBroken;
	
	private MenuScript ms;
	
	void Start ()
	{
		// The flag is static, so it must be reset on each scene start.
		headBroken = false;
		ms = FindObjectOfType<MenuScript> ();
	}

	void OnCollisionEnter (Collision collision)
	{
	    if (collision.gameObject.GetComponent<CoinsController> () == false)
		    {
				ms.SetFailReason ("Your Neck Broke");
				headBroken = true;
				Invoke ("OpenFailPanel", 1.5f);
			}
	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.GetComponent<CoinsController> () == false)
		    {
				ms.SetFailReason ("Your Neck Broke");
				headBroken = true;
				Invoke ("OpenFailPanel", 1.5f);
			}
	}

	void OpenFailPanel ()
	{
		ms.OpenFailPanel ();	
	}
}
