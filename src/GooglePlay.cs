/*
 * Clicking the attached UI element opens a fixed external store page.
 */
using UnityEngine;

[System.Serializable]
public class GooglePlay : MonoBehaviour {
public void OnClick() {
		Application.OpenURL ( "https://play.google.com/store/apps/details?id=com.example.RacingCity3D" );
	}
}
