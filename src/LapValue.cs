/*
 * Every frame reads LapCount from the Player-tagged car's CarGameScript and writes it to this
 * UILabel, so 2 shows as "2/3".
 */
using UnityEngine;

[System.Serializable]
public class LapValue : MonoBehaviour {
public int mStore;

public void Update() {
	mStore = GameObject.FindGameObjectWithTag("Player").GetComponent<CarGameScript>().LapCount;
	LabelSet();
} 

public void LabelSet() {
	UILabel lbl;
	lbl = gameObject.GetComponent<UILabel>();
	lbl.text = mStore.ToString() + "/3";
} 
}
