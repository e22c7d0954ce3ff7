/*
 * Restores time scale 1 before loading build index 1, since timeScale carries over across scene
 * loads.
 */
using UnityEngine;

[System.Serializable]
public class btnQuit : MonoBehaviour {
public void OnClick() {
	Time.timeScale = 1;
	Application.LoadLevel(1);
}
}
