using UnityEngine;

/// <summary>
/// The car's engine script. ChangeCarScript sets its top speed and five gears, and CarGameScript
/// turns it off when the race ends.
/// </summary>
[System.Serializable]
public class CarControleScript : MonoBehaviour
{
    public float topSpeed;
    public int[] gearRatio = new int[5];
}
