/*
 * Opens a Google Play store listing when the button is clicked.
 */
using UnityEngine;

[System.Serializable]
public class btnGoogle : MonoBehaviour
{
    void  OnClick (){
        Application.OpenURL("http://play.google.com/store/apps/details?id=com.ZalneTor.RacingCity2");
    }
}
