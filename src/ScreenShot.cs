/*
 * Writes one PNG per frame into a new folder, with game time fixed to frameRate steps per second
 * so frames stay evenly spaced.
 */
using UnityEngine;
using System.IO;

public class ScreenShot : MonoBehaviour
{
	public string folder = "ScreenshotFolder";
	public int frameRate = 25;

	private string realFolder = string.Empty;

	void Start()
	{
		Time.captureFramerate = frameRate;

		realFolder = folder;
		int count = 1;

		// Appends 1, 2, ... until unused, e.g. ScreenshotFolder1 when ScreenshotFolder exists.
		while (Directory.Exists(realFolder))
		{
			realFolder = folder + (count++);
		}

		Directory.CreateDirectory(realFolder);
	}

	void Update()
	{
		// Frame 42 gives realFolder/0042 shot.png.
		string name = string.Format("{0}/{1:D04} shot.png", realFolder, Time.frameCount);
		Application.CaptureScreenshot(name);
	}
}
