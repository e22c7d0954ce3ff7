/*
 * Holds one car's count of passed position detectors, read by lblPosition to rank cars.
 */
using UnityEngine;

[System.Serializable]
public class PosCounter : MonoBehaviour {
public int carPos;
}
