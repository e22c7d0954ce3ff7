/*
 * Clicking the attached UI element loads the scene at build index 2.
 */
using UnityEngine;

[System.Serializable]
public class Track1 : MonoBehaviour {
public void OnClick() {
	Application.LoadLevel(2);
}
}
