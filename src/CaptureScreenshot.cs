/*
 * Saves a numbered PNG screenshot to the path folder on each F12 press, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CaptureScreenshot : MonoBehaviour
{
	public enum SCQuality
	{
		LOW = 1,
		MEDIUM = 2,
		GOOD = 3,
		HIGH = 4,
		FANTASTIC = 5}

	;
	public SCQuality quality = SCQuality.LOW;
	public string path = "C:/Users/user/Desktop/screenshots";
	public string fileName = "Screenshot";
	private int fileNo;

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.F12))
		{
			System.IO.Directory.CreateDirectory (path);
			// The enum value is the size multiplier, so HIGH captures at four times the
			// resolution.
			Application.CaptureScreenshot (path + "/" + fileName + "-" + fileNo + ".png", (int)quality);
			fileNo++;
		}
	}
}
