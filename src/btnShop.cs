/*
 * Selects car carNo at once if it is car 1 or its Bought key is 1; otherwise, when Money covers
 * carPrice, stages it in ToBuy and tbPrice, which btnYes reads, and opens panel2.
 */
using UnityEngine;

[System.Serializable]
public class btnShop : MonoBehaviour {
public int carNo;
public int carPrice;
public int Banked;
public GameObject panel2;

public void OnClick() {
	Banked = PlayerPrefs.GetInt("Money");
	if (PlayerPrefs.GetInt("Bought" + carNo) == 1 || carNo == 1) {
		PlayerPrefs.SetInt("Selected", carNo);
	} else if (carPrice <= Banked) {
		PlayerPrefs.SetInt("ToBuy", carNo);
		PlayerPrefs.SetInt("tbPrice", carPrice);
		NGUITools.SetActive(panel2,true);
	}
}
}
