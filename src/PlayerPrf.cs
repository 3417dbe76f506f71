/*
 * Seeds PlayerPrefs on first run: highest unlocked level 1, cash 0, character 0 marked 1 and
 * characters 1 to 9 marked 0. Each key is written only when it is missing, so saved progress is
 * kept. It also resets timeScale to 1.
 */
using UnityEngine;

public class PlayerPrf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		if(!PlayerPrefs.HasKey(StaticVariables.LevelPrefs))
		{
			PlayerPrefs.SetInt(StaticVariables.LevelPrefs,1);
			Debug.Log ("Player Prefs Set For Levels: "+ PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
		}

		if(!PlayerPrefs.HasKey(StaticVariables.Cash))
		{
			PlayerPrefs.SetInt(StaticVariables.Cash,0);
			Debug.Log ("Player Prefs Set for Cash : "+ PlayerPrefs.GetInt(StaticVariables.Cash));
		}

		if(!PlayerPrefs.HasKey(StaticVariables.CharPrefs + 0))
		{
			PlayerPrefs.SetInt(StaticVariables.CharPrefs + 0,1);
			Debug.Log ("Player Prefs Set for character 0 : "+ PlayerPrefs.GetInt(StaticVariables.CharPrefs + 0));
		}

		// Each character's key is CharPrefs with its index appended; for example, character 3 uses
		// CharPrefs + 3.
		for (int i = 1; i<10;i++) {
			if(!PlayerPrefs.HasKey(StaticVariables.CharPrefs + i))
			{
				PlayerPrefs.SetInt(StaticVariables.CharPrefs + i,0);
				Debug.Log ("Player Prefs Set for character "+ i +" : "+ PlayerPrefs.GetInt(StaticVariables.CharPrefs + i));
			}	
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
