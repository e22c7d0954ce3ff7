/*
 * On start, writes a default for each preference key that does not exist yet and leaves existing
 * values as they are. Selected and TracksUnlocked default to 1; Bought2 to Bought6, ToBuy, tbPrice
 * and Money default to 0. No Bought1 key is created, and btnShop treats car 1 as owned through its
 * carNo == 1 check.
 */
using UnityEngine;

// This should set everything up on the first playe

[System.Serializable]
public class PPMGMT : MonoBehaviour {
public void Start () {
	// The empty first branch keeps a stored value; only the else branch writes.
	if (PlayerPrefs.HasKey("Selected")) {
    } else {
        PlayerPrefs.SetInt("Selected", 1);
    }
    
    if (PlayerPrefs.HasKey("Bought2")) {
    } else {
        PlayerPrefs.SetInt("Bought2", 0);
    }
  
	if (PlayerPrefs.HasKey("Bought3")) {
    } else {
        PlayerPrefs.SetInt("Bought3", 0);
    }
    
	if (PlayerPrefs.HasKey("Bought4")) {
    } else {
        PlayerPrefs.SetInt("Bought4", 0);
    }
    
	if (PlayerPrefs.HasKey("Bought5")) {
    } else {
        PlayerPrefs.SetInt("Bought5", 0);
    }
    
	if (PlayerPrefs.HasKey("Bought6")) {
    } else {
        PlayerPrefs.SetInt("Bought6", 0);
    }
    
	if (PlayerPrefs.HasKey("ToBuy")) {
    } else {
        PlayerPrefs.SetInt("ToBuy", 0);
    }
    
	if (PlayerPrefs.HasKey("tbPrice")) {
    } else {
        PlayerPrefs.SetInt("tbPrice", 0);
    }
    
	if (PlayerPrefs.HasKey("Money")) {
    } else {
        PlayerPrefs.SetInt("Money", 0);
    }
    
	if (PlayerPrefs.HasKey("TracksUnlocked")) {
	} else {
		PlayerPrefs.SetInt("TracksUnlocked", 1);
	}
} 
}
