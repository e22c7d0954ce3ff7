/*
 * Each frame, spins the object about its up axis at 10 degrees per second and reads the Selected
 * preference. If it equals ThisCar the object moves to a fixed display spot; otherwise it goes to
 * 1000 on every axis. With one such object per car, each with its own ThisCar, only the matching
 * one sits at the display spot.
 */
using UnityEngine;

[System.Serializable]
public class GarageSelected : MonoBehaviour {

public int SelectedCar;
public int ThisCar;

public void Update() {
transform.Rotate(Vector3.up * Time.deltaTime * 10);

		// PlayerPrefs.GetInt gives 0 for a missing key, which matches no car unless ThisCar is 0.
		SelectedCar = PlayerPrefs.GetInt("Selected");
		if (SelectedCar == ThisCar) {
				float SelectedX = -9.5f;
				Vector3 position = transform.localPosition;
				position.x = SelectedX;
				transform.localPosition = position;
			
				float SelectedY = 0.22f;
				position = transform.localPosition;
				position.y = SelectedY;
				transform.localPosition = position;
				
				float SelectedZ = 15.1f;
				position = transform.localPosition;
				position.z = SelectedZ;
				transform.localPosition = position;
				
		} else {
				int NotSelectedX = 1000;
				Vector3 position = transform.localPosition;
				position.x = NotSelectedX;
				transform.localPosition = position;
			
				int NotSelectedY = 1000;
				position = transform.localPosition;
				position.y = NotSelectedY;
				transform.localPosition = position;
				
				int NotSelectedZ = 1000;
				position = transform.localPosition;
				position.z = NotSelectedZ;
				transform.localPosition = position;
		}
 }
}
