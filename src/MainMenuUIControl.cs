using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuUIControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Starts the video ad and goes to character selection right away.
	/// </summary>
	public void PlayButtonPressed(){
		AdNetwork.ShowUnityVideoAdd ();
		SceneManager.LoadScene ("CharachterSelection");
	}

	public void RateusButton(){
		Application.OpenURL (AdNetwork.rateUsLink ());
	}

	public void MoreAppsButton(){
		Application.OpenURL (AdNetwork.moreAppsLink ());
	}
}
