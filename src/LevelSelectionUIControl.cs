/*
 * Handles the play, back and notice buttons on the level screen. Play loads the level already in
 * StaticVariables.levelId if it is unlocked under LevelPrefs; otherwise it swaps the play, back
 * and watch-video buttons for a notice. The OK handler swaps them back, and back loads character
 * selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionUIControl : MonoBehaviour {

	public GameObject LoadingScreen,CompletePreviousLevelToUnlockInst,BackButton,WatchVideoButton,PlayButton;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayButtonPressed(){
		if(StaticVariables.levelId<=PlayerPrefs.GetInt(StaticVariables.LevelPrefs)){
			LoadingScreen.SetActive (true);
			SceneManager.LoadScene ("GamePlay");
		}else{
			PlayButton.SetActive(false);
			BackButton.SetActive(false);
			WatchVideoButton.SetActive(false);
			CompletePreviousLevelToUnlockInst.SetActive(true);
		}
	}

	public void CompletePreviousLevelInstOKPressed(){
		PlayButton.SetActive(true);
		BackButton.SetActive(true);
		WatchVideoButton.SetActive(true);
		CompletePreviousLevelToUnlockInst.SetActive(false);
	}

	public void BackButtonPressed(){
		LoadingScreen.SetActive (true);
		SceneManager.LoadScene ("CharachterSelection");
	}

}
