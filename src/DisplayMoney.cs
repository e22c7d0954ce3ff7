/// <summary>
/// Each frame, reads the saved "Money" integer from PlayerPrefs and shows it on this object's
/// UILabel.
/// </summary>
[System.Serializable]
public class DisplayMoney : UnityEngine.MonoBehaviour {
    public int mStore;
    public virtual void Start() {
    }
    public virtual void Update() {
        UILabel label = gameObject.GetComponent<UILabel>();
        // GetInt returns 0 when no "Money" key has been saved yet.
        mStore = UnityEngine.PlayerPrefs.GetInt("Money");
        label.text = mStore.ToString();
    }
}
