/*
 * When this object is disabled, calls the up, right, left and brake release handlers on the
 * TruckControls component of AccelerateButton. The component is looked up for each call.
 */
using UnityEngine;

public class OnDisableButton : MonoBehaviour {

	public GameObject AccelerateButton;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnDisable(){
		Debug.Log("inside ondisable method");
		AccelerateButton.GetComponent<TruckControls> ().OnUpPressed ();
		AccelerateButton.GetComponent<TruckControls> ().OnRightUpPressed ();
		AccelerateButton.GetComponent<TruckControls> ().OnLeftUpPressed ();
		AccelerateButton.GetComponent<TruckControls> ().OnBrakeUpPressed ();
	}
}
