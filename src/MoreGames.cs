/*
 * Clicking the attached UI element opens a fixed external web page.
 */
using UnityEngine;

[System.Serializable]
public class MoreGames : MonoBehaviour {
public void OnClick() {
		Application.OpenURL ( "http://games.example/" );
	}
}
