/*
 * Each frame, turns this object toward the first object found with the tag Target, then Finish,
 * then ToyPick. If none of these exist it deactivates itself, and after that its Update no longer
 * runs.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {

	GameObject target;
	// Use this for initialization
	void Start () {	
	}

	// Update is called once per frame
	void Update () {
		target = GameObject.FindWithTag("Target");
		if(target){
			gameObject.transform.LookAt(target.transform);  
		}else{
			target = GameObject.FindWithTag("Finish");
			if(target){
				gameObject.transform.LookAt(target.transform);  
			}else{
				target = GameObject.FindWithTag("ToyPick");
				if(target){
					gameObject.transform.LookAt(target.transform);  
				}else{
					gameObject.SetActive(false);
				}
			}	
		}	
	}
}
