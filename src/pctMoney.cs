/*
 * Each frame builds the key "Bought" plus CarNumber, such as "Bought3", and deactivates ThisObject
 * when that key holds 1.
 */
using UnityEngine;

// Hides purchase button if already purchased

[System.Serializable]
public class pctMoney : MonoBehaviour {
public int CarNumber = 0;
public string boughtString;
public GameObject ThisObject;

public void Update() {
boughtString = "Bought" + CarNumber.ToString();
if (PlayerPrefs.GetInt(boughtString) == 1) {
ThisObject.active = false;}
}
}
