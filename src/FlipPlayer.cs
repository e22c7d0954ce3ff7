using UnityEngine;

[System.Serializable]
public class FlipPlayer : MonoBehaviour {
public void Update () {

   // This compares the raw quaternion component, which stays within -1 to 1, so these bounds are
   // never reached.
   if (gameObject.transform.localRotation.z >= 110 
   || gameObject.transform.localRotation.z <= -110) {
      int zero = 0;
      Quaternion flip = gameObject.transform.localRotation;
      flip.z = zero;
      gameObject.transform.localRotation = flip;
       }
}
}
