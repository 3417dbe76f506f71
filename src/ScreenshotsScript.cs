using UnityEngine;

public class ScreenshotsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("screen"))
		{
			PlayerPrefs.SetInt("screen",1);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Right click saves a screenshot at 4x resolution under a numbered name kept in
		// PlayerPrefs.
		if (Input.GetMouseButtonDown(1))
		{
			PlayerPrefs.SetInt("screen",PlayerPrefs.GetInt("screen")+1);
			int screenshotnumber = PlayerPrefs.GetInt("screen");
			string file = "screenshot"+screenshotnumber+".png";
			Application.CaptureScreenshot(file,4);
		}
	}
}
