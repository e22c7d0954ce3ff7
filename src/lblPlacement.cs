/*
 * On start, reads FinalPosition once from the Player-tagged car's CarGameScript and writes it to
 * this UILabel with an English ordinal suffix, so 3 becomes "3rd".
 */
using UnityEngine;

[System.Serializable]
public class lblPlacement : MonoBehaviour {
public UILabel lbl;

public int FinalPos;
public int Money;

public void Start () {
lbl = gameObject.GetComponent<UILabel>();
FinalPos = GameObject.FindGameObjectWithTag("Player").GetComponent<CarGameScript>().FinalPosition;
workoutPos();
}

public string ending;

public void workoutPos() {
	if (FinalPos == 1) {
		ending = "st";
	}
		if (FinalPos == 2) {
		ending = "nd";
	}
		if (FinalPos == 3) {
		ending = "rd";
	}
		// Outside 1 to 6 no branch matches, and ending keeps whatever it held before.
		if (FinalPos == 4 || FinalPos == 5 || FinalPos == 6) {
		ending = "th";
	}
	
	lbl.text = FinalPos.ToString() + ending;
}
}
