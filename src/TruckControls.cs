using UnityEngine;

/// <summary>
/// The presses held on the walking controls; each Up handler releases the press it names.
/// </summary>
public class TruckControls : MonoBehaviour {

	public bool Accelerate, Right, Left, Brake;

	public void OnUpPressed(){
		Accelerate = false;
	}

	public void OnRightUpPressed(){
		Right = false;
	}

	public void OnLeftUpPressed(){
		Left = false;
	}

	public void OnBrakeUpPressed(){
		Brake = false;
	}
}
