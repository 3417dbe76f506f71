using UnityEngine;

public class LookAt : MonoBehaviour {

	GameObject parkings;
	// Use this for initialization
	void Start () {	
	}

	// Update is called once per frame
	void Update () {
		// Points the arrow at the first object tagged Target, then Finish, then ToyPick, and hides
		// it once none remain.
		parkings = GameObject.FindWithTag("Target");
		if(parkings){
			gameObject.transform.LookAt(parkings.transform);  
		}else{
			parkings = GameObject.FindWithTag("Finish");
			if(parkings){
				gameObject.transform.LookAt(parkings.transform);  
			}else{
				parkings = GameObject.FindWithTag("ToyPick");
				if(parkings){
					gameObject.transform.LookAt(parkings.transform);  
				}else{
					gameObject.SetActive(false);
				}
			}	
		}	
	}
}
