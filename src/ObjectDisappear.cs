/*
 * At start, hides or shows this object by level. A Toy is hidden on level 2, a Feeder on levels 3
 * and 10, and a level-seven toy on level 7; each is shown on other levels. Only the first flag
 * that is set counts, and an object with no flag set is left as it is.
 */
using UnityEngine;

public class ObjectDisappear : MonoBehaviour {

	public bool Toy,Feeder,LevelSevenToys;
	// Use this for initialization
	void Start () {

		if(Toy){
			if(StaticVariables.levelId == 2){
				gameObject.SetActive(false);
			}else{
				gameObject.SetActive(true);
			}
		}		
		else if (Feeder) {
			if(StaticVariables.levelId == 3 || StaticVariables.levelId == 10){
				gameObject.SetActive(false);
			}else{
				gameObject.SetActive(true);
			}
		}
		else if (LevelSevenToys) {
			if(StaticVariables.levelId == 7){
				gameObject.SetActive(false);
			}else{
				gameObject.SetActive(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
