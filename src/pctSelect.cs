/*
 * Each frame reads Selected and moves this object's local x and y to a fixed spot for cars 1 to 6,
 * leaving z unchanged. Cars 1 to 4 share y -160 with x at -370, -130, 110 and 350, a row spaced
 * 240 apart; cars 5 and 6 sit lower at y -390 with x -250 and 245. Any other value, including the
 * 0 GetInt returns for a missing key, leaves the object where it last was.
 */
using UnityEngine;

// Place a picture on top of current car
// Fixed value check, can't be Screen.Height etc

[System.Serializable]
public class pctSelect : MonoBehaviour {
public int SelectedCar;

public void Update() {

		SelectedCar = PlayerPrefs.GetInt("Selected");
		if (SelectedCar == 1) {
				int Car01X = -370;
				// transform.localPosition returns a Vector3 copy, so each coordinate is changed on
				// a local copy and written back; setting a field on the property directly would
				// not compile.
				Vector3 position = transform.localPosition;
				position.x = Car01X;
				transform.localPosition = position;
				int Car01Y = -160;
				position = transform.localPosition;
				position.y = Car01Y;
				transform.localPosition = position;
		}
		
		if (SelectedCar == 2) {
				int Car02X = -130;
				Vector3 position = transform.localPosition;
				position.x = Car02X;
				transform.localPosition = position;
				int Car02Y = -160;
				position = transform.localPosition;
				position.y = Car02Y;
				transform.localPosition = position;
		}
		
		if (SelectedCar == 3) {
				int Car03X = 110;
				Vector3 position = transform.localPosition;
				position.x = Car03X;
				transform.localPosition = position;
				int Car03Y = -160;
				position = transform.localPosition;
				position.y = Car03Y;
				transform.localPosition = position;
		}
		
		if (SelectedCar == 4) {
				int Car04X = 350;
				Vector3 position = transform.localPosition;
				position.x = Car04X;
				transform.localPosition = position;
				int Car04Y = -160;
				position = transform.localPosition;
				position.y = Car04Y;
				transform.localPosition = position;
		}
		
		// Second row: y drops by 230, from -160 to -390.
		if (SelectedCar == 5) {
				int Car05X = -250;
				Vector3 position = transform.localPosition;
				position.x = Car05X;
				transform.localPosition = position;
				int Car05Y = -390;
				position = transform.localPosition;
				position.y = Car05Y;
				transform.localPosition = position;
		}
		
		if (SelectedCar == 6) {
				int Car06X = 245;
				Vector3 position = transform.localPosition;
				position.x = Car06X;
				transform.localPosition = position;
				int Car06Y = -390;
				position = transform.localPosition;
				position.y = Car06Y;
				transform.localPosition = position;
		}
}
}
