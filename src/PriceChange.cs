using UnityEngine;
using UnityEngine.UI;

public class PriceChange : MonoBehaviour {

	public Text Price;
	public int[] CharacterPrices;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Prices are indexed from character 1, so id 0 reads index -1 and throws.
		StaticVariables.CharacterPrice = CharacterPrices [StaticVariables.CharachterId - 1];
		Price.text = "PRICE: "+StaticVariables.CharacterPrice.ToString()+ " $";
	
	}
}
