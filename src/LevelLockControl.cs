using UnityEngine;

/// <summary>
/// Hides the lock image of every unlocked level.
/// </summary>
public class LevelLockControl : MonoBehaviour {

	public GameObject[] LockImages;
	int UnlockedLevels = 1;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		AdNetwork.ShowChartBoost ();
		// The saved count must not exceed LockImages.Length, or the loop runs out of range.
		UnlockedLevels = PlayerPrefs.GetInt (StaticVariables.LevelPrefs);
		for (int i = 0; i < UnlockedLevels; i++) {
			LockImages[i].SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
