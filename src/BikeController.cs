using UnityEngine;

/// <summary>
/// Adds up the bike's turning about z; each full turn, either way, is a flip that pays a bonus.
/// Touching anything ends the chain of flips.
/// </summary>
public class BikeController : MonoBehaviour {
	// When the last flip of the current jump came; 0 once the bike has touched something.
	public static float lastFlip;
	private float lastAngle;
	private float turned;

	void Start ()
	{
		// lastFlip is static, so it is cleared each time a bike starts.
		lastFlip = 0;
		lastAngle = transform.eulerAngles.z;
	}

	void Update ()
	{
		turned += Mathf.DeltaAngle (lastAngle, transform.eulerAngles.z);
		lastAngle = transform.eulerAngles.z;

		if (Mathf.Abs (turned) >= 360)
		{
			turned %= 360;
			CoinsController.AddFlipBonus ();
			lastFlip = Time.time;
		}
	}

	void OnCollisionEnter (Collision collision)
	{
		lastFlip = 0;
	}
}
