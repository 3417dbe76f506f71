/*
 * Runs one gameplay level. On start it maps the chosen character id to pronouns, resets shared
 * state in StaticVariables, activates the baby, level and props picked by levelId, and shows the
 * objective text. Each frame it shows or hides the held-clothes model, sets the camera's clip
 * distance for a cutscene or a room, and counts down the level's time with controls on only while
 * no panel, dialog or cutscene is showing. Failure comes from the timer and completion from
 * StaticVariables.LevelComplete; each opens its dialog through a short coroutine. The button
 * handlers toggle panels and load scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {
	public GameObject[] BaBies;
	public GameObject[] BabyMeshes;
	public GameObject Baby, BabyCloth, DirectionArrow;
	public Material BoyMat;

	public Image Jump, JoyStick, JoyStickBackGround;
	public GameObject Levels,LevelProps;
	[HideInInspector]
	public GameObject CurrentLevel,CurrentLevelProp;
	public GameObject[] BabyPositions,ClotheinHand;
	public GameObject LevelCompleteDialog,LevelFailDialog,ObjectivePanel,PauseScreen,MainCamera;
	public GameObject ToiletAnimation,HandWashAnimation,ClothWashAnimation,BathAnimation,RateUsDialog,PauseButton;
	public GameObject TimePanel,CashPanel,CoinCounter,ToyCounter,CandyCounter,FlushButton,FlushWater;
	public GameObject CutSceneBorder;
	public AudioClip FlushSound,BabyCrySound;
	public Text TimeText,ObjectiveText,LevelNo;
	public Fading Fade;
	public float[] TargetTime;
	public int[] LevelAwardCash, TotalCoins;

    private static GameController instance;
    /// <summary>
    /// Caches the component found on the scene object named "GameController". After a scene reload
    /// the old destroyed component compares equal to null under Unity's overloaded ==, so the
    /// lookup runs again.
    /// </summary>
    public static GameController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.Find("GameController").GetComponent<GameController>();
            }
            return instance;
        }
    }

	// Use this for initialization
	void Start () {
		// Ids 0, 2, 4, 6, 8 and 9 give He/Him and ids 1, 3, 5 and 7 give She/Her; for example id 9
		// gives "He". Any other id keeps the values from the previous level.
		if (StaticVariables.CharachterId == 0 || StaticVariables.CharachterId == 2
			|| StaticVariables.CharachterId == 4 || StaticVariables.CharachterId == 6
			|| StaticVariables.CharachterId == 8 || StaticVariables.CharachterId == 9) {
			StaticVariables.Gender = "He";
			StaticVariables.GenderPronoun = "Him";
		} else if (StaticVariables.CharachterId == 1 || StaticVariables.CharachterId == 3
			|| StaticVariables.CharachterId == 5 || StaticVariables.CharachterId == 7) {
			StaticVariables.Gender = "She";
			StaticVariables.GenderPronoun = "Her";
		}
		StaticVariables.reset();
		WalkingControlsOFF();
		// levelId is 1-based, so every per-level lookup uses levelId - 1. TotalCoins,
		// BabyPositions, TargetTime and LevelAwardCash need an entry per level, and Levels and
		// LevelProps need one child per level, in level order.
		StaticVariables.TotalCoins = TotalCoins[StaticVariables.levelId - 1];
		// The toy and candy totals are fixed at 7 and 12 for every level, the counts named in the
		// objective texts for levels 7 and 9.
		StaticVariables.TotalToys = 7;
		StaticVariables.TotalCandies = 12;
		// BaBies, BabyMeshes and ClotheinHand are all indexed by the character id, so they must
		// list the characters in the same order.
		Baby = BaBies[StaticVariables.CharachterId];
		// The direction arrow must be the first child of each baby object.
		DirectionArrow = Baby.transform.GetChild (0).gameObject;
		BabyCloth = BabyMeshes [StaticVariables.CharachterId];
		Baby.transform.position = BabyPositions[StaticVariables.levelId - 1].transform.position;
		Baby.transform.rotation = BabyPositions[StaticVariables.levelId - 1].transform.rotation;
		Baby.SetActive (true);
		CurrentLevel = Levels.transform.GetChild(StaticVariables.levelId - 1).gameObject;
		CurrentLevel.SetActive (true);
		CurrentLevelProp = LevelProps.transform.GetChild(StaticVariables.levelId - 1).gameObject;
		CurrentLevelProp.SetActive (true);
		// For example, level 3 shows "03" and level 10 shows "10".
		LevelNo.text = ToDualDigit (StaticVariables.levelId);
		// A level outside 1 to 10 leaves the objective text as it was, but the panel below is
		// still shown.
		switch (StaticVariables.levelId) {
		case 1:
			ObjectiveText.text = "Welcome To The Baby Toilet Training... Baby Needs to Use Toilet... Take "+ StaticVariables.GenderPronoun +" to the Wash Room.";
			break;
		case 2:
			ObjectiveText.text = "Little Baby has Lost "+ StaticVariables.GenderPronoun +" Favorite Toy Car... Help The Baby to Find it!";
			break;
		case 3:
			ObjectiveText.text = "Baby is Very Hungury, Crying... Find "+ StaticVariables.GenderPronoun +" Feeder... ";
			break;
		case 4:
			ObjectiveText.text = "Baby Has Some Dirty Clothes... Pick Them Up...";
			break;
		case 5:
			ObjectiveText.text = "Take Baby to the Wardroob to Change "+ StaticVariables.GenderPronoun +" Clothe...";
			break;
		case 6:
			ObjectiveText.text = "Find & Pick All 12 Coins.....";
			break;
		case 7:
			ObjectiveText.text = "Baby Want to Play with "+ StaticVariables.GenderPronoun +" Toys...Find & Pick All 7 Baby Toys ...";
			break;
		case 8:
			ObjectiveText.text = "Baby Is Feeling Dirty and UnClean.. "+ StaticVariables.Gender +" Needs to take Bath.. Take "+ StaticVariables.GenderPronoun +" to the Shower...";
			break;
		case 9:
			ObjectiveText.text = "Baby Loves Candy... Help "+ StaticVariables.GenderPronoun +" Pick All 12 Candies...";
			break;
		case 10:
			ObjectiveText.text = "Baby is Very Hungury, Crying... Find "+ StaticVariables.GenderPronoun +" Feeder...";
			break;
		default:
			break;
		}
		// While this panel is active, Update keeps the timer stopped and the controls off until
		// OkButton hides it.
		ObjectivePanel.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(StaticVariables.ClotheInHand){
			ClotheinHand[StaticVariables.CharachterId].SetActive(true);
			}else{
				ClotheinHand[StaticVariables.CharachterId].SetActive(false);
				}
		// On levels 3 and 10 the crying sound is unmuted until the feeder is found, and then the
		// AudioSource is disabled. This branch only sets mute, so it never turns a disabled source
		// back on.
		if ((StaticVariables.levelId == 3 || StaticVariables.levelId == 10) && !StaticVariables.FeederFound) {
			Baby.GetComponent<AudioSource>().mute = false;
		} else {
			Baby.GetComponent<AudioSource>().enabled = false;
		}
		// On level 6, picking up 12 coins shows a follow-up objective. The onetime flag makes this
		// happen once per level.
		if (StaticVariables.levelId == 6 && StaticVariables.PickedCoins == 12 && !StaticVariables.onetime) {
			StaticVariables.ParkingCounter ++;
			ObjectiveText.text = "Well Done! Now Take Baby to "+ StaticVariables.GenderPronoun +" Bed, "+ StaticVariables.Gender +" is Tired and Sleepy...";
			ObjectivePanel.SetActive(true);
			StaticVariables.onetime = true;
		}		
		// The three follow-up checks share the onetime flag. Each one needs a different levelId,
		// so at most one of them can fire in a level.
		if (StaticVariables.levelId == 7 && StaticVariables.PickedToys == StaticVariables.TotalToys && !StaticVariables.onetime) {
			StaticVariables.ParkingCounter ++;
			ObjectiveText.text = "Well Done! Now Take Baby to the Baby WashBasin to Wash "+ StaticVariables.GenderPronoun +" Hands...";
			ObjectivePanel.SetActive(true);
			StaticVariables.onetime = true;
		}
		if (StaticVariables.levelId == 9 && StaticVariables.PickedCandies == StaticVariables.TotalCandies && !StaticVariables.onetime) {
			StaticVariables.ParkingCounter ++;
			ObjectiveText.text = "Well Done! That Was Sweet... Now Take Baby to the Baby WashBasin to Wash "+ StaticVariables.GenderPronoun +" Hands...";
			ObjectivePanel.SetActive(true);
			StaticVariables.onetime = true;
		}
		// Cutscenes are checked first: a far clip plane of 1 hides almost all of the scene behind
		// the cutscene border. The three indoor rooms use 40 and everywhere else uses 65.
		if (ToiletAnimation.activeInHierarchy || HandWashAnimation.activeInHierarchy
		    || ClothWashAnimation.activeInHierarchy || BathAnimation.activeInHierarchy) {
			CutSceneBorder.SetActive(true);
			MainCamera.GetComponent<Camera>().farClipPlane = 1f;
		} else if (StaticVariables.InsideToilet) {
			MainCamera.GetComponent<Camera>().farClipPlane = 40;
		} else if (StaticVariables.InsideBabyRoom) {
			MainCamera.GetComponent<Camera>().farClipPlane = 40;
		} else if (StaticVariables.InsideBedRoom) {
			MainCamera.GetComponent<Camera>().farClipPlane = 40;
		} else {
			MainCamera.GetComponent<Camera>().farClipPlane = 65;
		}
		// Gameplay runs only when none of the nine overlays is active. In that case, every frame,
		// the banner ad is requested, the level's time drops by deltaTime, camera audio is on and
		// the controls are enabled.
		if (!PauseScreen.activeInHierarchy && !ObjectivePanel.activeInHierarchy && !LevelCompleteDialog.activeInHierarchy && !LevelFailDialog.activeInHierarchy && !ToiletAnimation.activeInHierarchy && !HandWashAnimation.activeInHierarchy && !ClothWashAnimation.activeInHierarchy && !RateUsDialog.activeInHierarchy && !BathAnimation.activeInHierarchy) {
			AdNetwork.showAdMob ();
			// The TargetTime entries act as the remaining-time counters, so the configured
			// starting time for the level is changed in place.
			TargetTime [StaticVariables.levelId - 1] -= Time.deltaTime;
			MainCamera.GetComponent<AudioListener>().enabled = true;
			MainCamera.GetComponent<AudioSource>().mute = false;
			CutSceneBorder.SetActive(false);
			CommonControlsON ();
			walkingControlsON ();		
		} else if (PauseScreen.activeInHierarchy || ObjectivePanel.activeInHierarchy || LevelCompleteDialog.activeInHierarchy || LevelFailDialog.activeInHierarchy || ToiletAnimation.activeInHierarchy || HandWashAnimation.activeInHierarchy || ClothWashAnimation.activeInHierarchy || RateUsDialog.activeInHierarchy || BathAnimation.activeInHierarchy) {
			AdNetwork.stopAdMob ();
			MainCamera.GetComponent<AudioListener>().enabled = false;
			MainCamera.GetComponent<AudioSource>().mute = true;
			WalkingControlsOFF ();
			CommonControlsOFF();
		}
		TimeText.text = ToHourseMinutesSeconds (TargetTime [StaticVariables.levelId - 1]);	
		// This check has no one-shot flag, so a new LevelFailSub starts on every frame once the
		// time reaches 0. Each of those coroutines only activates the same dialog.
		if (TargetTime [StaticVariables.levelId - 1] <= 0 && !StaticVariables.LevelComplete) {
			WalkingControlsOFF ();
			CommonControlsOFF();
			StartCoroutine (LevelFailSub ());
		}    	

		// OneTime is a separate flag from the lower-case onetime used above. It makes sure cash is
		// awarded and the unlock is done only once per completion.
		if (StaticVariables.LevelComplete && !StaticVariables.OneTime) {
			AwardCash();
			LevelUnlock();
			WalkingControlsOFF ();
			CommonControlsOFF();
			StartCoroutine (LevelCompleteSub ());
			StaticVariables.OneTime = true;
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so if timeScale is 0 this delay does not run out.
	/// </summary>
	IEnumerator LevelFailSub(){
		yield return new WaitForSeconds (2f);
		LevelFailDialog.SetActive (true);
	}
	
	/// <summary>
	/// The rate-us dialog opens at the same moment as the completion dialog. Both count as
	/// overlays, so gameplay stays halted.
	/// </summary>
	IEnumerator LevelCompleteSub(){
		yield return new WaitForSeconds (1.0f);
		LevelCompleteDialog.SetActive (true);
		RateUsDialog.SetActive (true);
	}

	public void LevelUnlock(){
		// The unlock only advances when the finished level is the highest unlocked one and lower
		// than 10. For example, if 4 is stored, finishing level 4 stores 5, while finishing level
		// 2 leaves 4.
		if (StaticVariables.levelId == PlayerPrefs.GetInt (StaticVariables.LevelPrefs) && StaticVariables.levelId < 10) {
			PlayerPrefs.SetInt (StaticVariables.LevelPrefs, (PlayerPrefs.GetInt (StaticVariables.LevelPrefs) + 1));		
			}	
	}
	
	/// <summary>
	/// Shows minutes and seconds only, e.g. 125.7 gives "02:05".
	/// </summary>
	string ToHourseMinutesSeconds(float seconds) {
		
		float secs = seconds % (60);
		
		// The float is cast to int before dividing, so this is integer division: 125.7 becomes
		// 125, and 125 / 60 gives 2.
		int mins = (int)seconds / 60;
		
		return ToDualDigit (mins) + ":" + ToDualDigit ((int)secs);
		
	}
	
	/// <summary>
	/// For example, 120 gives "02Minutes" and 125.3 gives "02Min, 05Sec".
	/// </summary>
	string ToMinutesSeconds(float seconds) {
		
		float secs = seconds % (60);
		
		int mins = (int)seconds / 60;
		
		if (ToDualDigit((int)secs).Equals("00")) {
			return ToDualDigit(mins) + "Minutes";       
		} else {
			return ToDualDigit(mins)+ "Min, " + ToDualDigit((int)secs) + "Sec";
		}

	}
	
	/// <summary>
	/// Pads single digits, e.g. 7 gives "07"; negative values are not padded.
	/// </summary>
	string ToDualDigit(int value) {
		if(value >= 0 && value< 10) {
			return "0" + value;
		} else {
			return string.Empty + value;
		}
	}

	/// <summary>
	/// Only the Image components are enabled here, not their GameObjects; WalkingControlsOFF undoes
	/// exactly these three.
	/// </summary>
	public void walkingControlsON(){
		Jump.enabled = true;
		JoyStickBackGround.enabled = true;
		JoyStick.enabled = true;
	}

	public void CommonControlsON(){
		PauseButton.SetActive(true);
		TimePanel.SetActive(true);
		CashPanel.SetActive(true);
		// The coin counter shows on every level except 7 and 9, which show the toy counter and the
		// candy counter instead. CommonControlsOFF hides all three.
		if(StaticVariables.levelId!=7 && StaticVariables.levelId !=9){
			CoinCounter.SetActive(true);
		}
		if (StaticVariables.levelId == 7) {
			ToyCounter.SetActive(true);
		}
		if (StaticVariables.levelId == 9) {
			CandyCounter.SetActive(true);
		}
	}

	public void CommonControlsOFF(){
		PauseButton.SetActive(false);
		TimePanel.SetActive(false);
		CashPanel.SetActive(false);
		CoinCounter.SetActive(false);
		CandyCounter.SetActive(false);
		ToyCounter.SetActive(false);
	}

	public void WalkingControlsOFF(){
		Jump.enabled = false;
		JoyStick.enabled = false;
		JoyStickBackGround.enabled = false;
	}

	public void AwardCash(){
		// Adds this level's award to the stored cash total, reading the current total each time.
		PlayerPrefs.SetInt (StaticVariables.Cash, PlayerPrefs.GetInt (StaticVariables.Cash) + LevelAwardCash [StaticVariables.levelId - 1]);
	}

	public void FlushButtonPressed(){
		// The button is hidden first so it cannot start a second flush while the 3-second
		// coroutine runs.
		FlushButton.SetActive (false);
		StartCoroutine (FlushButtonSub());
	}
	
	IEnumerator FlushButtonSub(){
		FlushWater.SetActive (true);
		// The flush sound plays from this controller's own AudioSource, not the camera's, which
		// Update mutes while a cutscene is active.
		gameObject.GetComponent<AudioSource> ().PlayOneShot (FlushSound);
		yield return new WaitForSeconds (3f);
		FlushWater.SetActive (false);
		// Turning off the toilet cutscene and then showing the objective panel keeps gameplay
		// halted until OK is pressed. Level 10 sends the baby to the shower and every other level
		// to the washbasin.
		ToiletAnimation.SetActive (false);
		DirectionArrow.SetActive (true);
		if (StaticVariables.levelId == 10) {
			ObjectiveText.text = "Baby has Used the Toilet.. But "+ StaticVariables.Gender +" Feels Untidy & Dirty.. Take "+ StaticVariables.GenderPronoun +" To the Showers!";
		} else {
			ObjectiveText.text = "Baby has Used the Toilet Now Take the Baby to the Washbasin & wash "+ StaticVariables.GenderPronoun +" Hands!";	 
		}
		ObjectivePanel.SetActive (true);
	}



	public void OkButton(){
		// Once the panel is hidden, the next Update resumes the timer and controls, unless another
		// overlay is still active.
		DirectionArrow.SetActive (true);
		ObjectivePanel.SetActive (false);
	}

	public void RateUsDialogLaterPressed(){
		RateUsDialog.SetActive (false);
	}

	public void RateUsDialogRateUSPressed(){
		Application.OpenURL (AdNetwork.rateUsLink ());
		RateUsDialog.SetActive (false);
	}

	#region Buttons in LevelComplete Dialog

	public void NextLevelButton(){		
		AdNetwork.stopAdMob ();
		// addcall flips on every press, so the two ad calls take turns across presses. This button
		// loads character selection, not the next level directly.
		StaticVariables.addcall = !StaticVariables.addcall;
		if (StaticVariables.addcall) {
			AdNetwork.showAdMobInterstitialBackStartApp ();
		} else {
			AdNetwork.ShowChartBoost ();
		}
		SceneManager.LoadScene ("CharachterSelection");	
		
	}

	public void HomeButton(){
		AdNetwork.stopAdMob ();
		AdNetwork.ShowChartBoost ();
		SceneManager.LoadScene("MainMenu");
	}
	#endregion

	#region Buttons in LevelFailDialog

	public void Restart(){
		// Restart shows an ad before reloading; LevelFailRestart reloads without one.
		AdNetwork.ShowChartBoost ();
		SceneManager.LoadScene ("GamePlay");	
	}

	public void LevelFailRestart(){
		SceneManager.LoadScene ("GamePlay");	
	}

	#endregion

	#region Button in PauseScreen

	public void PauseButtonPressed(){
		AdNetwork.ShowChartBoost ();
		// The pause sets timeScale to 0, and it is set back to 1 on resume, on restart and by the
		// menu scenes on load.
		Time.timeScale = 0f;
		PauseScreen.SetActive (true);
	}

	public void ResumeButtonPressed(){
		Time.timeScale = 1f;
		PauseScreen.SetActive (false);
	}

	public void HomeButtonPause(){
		AdNetwork.stopAdMob ();
		SceneManager.LoadScene("MainMenu");
	}
	
	public void RestartButtonPause(){		
		Time.timeScale = 1f;
		SceneManager.LoadScene ("GamePlay");
	}


	#endregion

}
