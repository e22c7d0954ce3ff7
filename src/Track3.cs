/*
 * Clicking the attached UI element loads the scene at build index 4.
 */
using UnityEngine;

[System.Serializable]
public class Track3 : MonoBehaviour {
public void OnClick() {
	Application.LoadLevel(4);
}
}
