/*
 * Completes the purchase btnShop staged in ToBuy and tbPrice: marks that car bought and selected,
 * deducts the price from Money (500 minus 300 leaves 200), then activates panel1 and hides panel2.
 */
using UnityEngine;

[System.Serializable]
public class btnYes : MonoBehaviour {
public int carToBuy;
public int carPrice;
public int Bank;
public int newBank;
public GameObject panel1;
public GameObject panel2;

public void OnClick() {

	carToBuy = PlayerPrefs.GetInt("ToBuy");
	carPrice = PlayerPrefs.GetInt("tbPrice");
	Bank = PlayerPrefs.GetInt("Money");
	PlayerPrefs.SetInt("Bought" + carToBuy, 1);
	PlayerPrefs.SetInt("Selected", carToBuy);
	newBank = Bank - carPrice;
	PlayerPrefs.SetInt("Money", newBank);
	NGUITools.SetActive(panel1,true);
	NGUITools.SetActive(panel2,false);

}
}
