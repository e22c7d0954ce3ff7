using UnityEngine;

[System.Serializable]
public class FlipPlayer : MonoBehaviour {
public void Update () {

   // The roll runs from 0 to 360, so a roll past 110 degrees either way lies from 110 to 250.
   if (gameObject.transform.localEulerAngles.z >= 110 
   && gameObject.transform.localEulerAngles.z <= 250) {
      Vector3 flip = gameObject.transform.localEulerAngles;
      flip.z = 0;
      gameObject.transform.localEulerAngles = flip;
       }
}
}
