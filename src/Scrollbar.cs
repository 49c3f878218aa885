using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Scrollbar : MonoBehaviour {

	public UnityEngine.UI.Scrollbar    ScrllBar;
	public ScrollRect   ScrllRect;

    // Use this for initialization
    public virtual void     Start() {
		// A strong initial velocity flings the content on a first start; a saved position is left
		// still, as the fling would carry it off in the frames after Start.
		if (!PlayerPrefs.HasKey("ScrollBar"))
			ScrllRect.velocity = new Vector2(0,1000);
		// Falls back to 0 when nothing has been saved under "ScrollBar".
		ScrllBar.value = PlayerPrefs.GetFloat("ScrollBar", 0);
		// Each scroll is saved, so the position the user left is back at the next Start.
		ScrllBar.onValueChanged.AddListener(value => PlayerPrefs.SetFloat("ScrollBar", value));
	}
}
