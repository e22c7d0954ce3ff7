/*
 * On click, sets Time.timeScale to 0, halting scaled time until something sets it back.
 */
using UnityEngine;

[System.Serializable]
public class btnPause : MonoBehaviour {
public void OnClick() {
	
	Time.timeScale = 0;
}
}
