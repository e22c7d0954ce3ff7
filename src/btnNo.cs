/*
 * On click, activates panel1 and deactivates panel2; no preference is changed.
 */
using UnityEngine;

[System.Serializable]
public class btnNo : MonoBehaviour {
public GameObject panel1;
public GameObject panel2;

public void OnClick() {
	NGUITools.SetActive(panel1,true);
	NGUITools.SetActive(panel2,false);
}
}
