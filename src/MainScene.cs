/*
 * Sets up the pack list on entry: it scrolls to the last selected pack, reveals the controls of
 * unlocked packs and fills each pack's progress bar from saved data.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScene : MonoBehaviour
{
	public Transform scrollList;
	private float packHeight = 75f;
	private float spacing = 10f;

	void Awake ()
	{
		// Each pack row takes 75 plus 10 spacing, so Level 3 scrolls the list down by 170.
		scrollList.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (scrollList.GetComponent<RectTransform> ().anchoredPosition.x, (packHeight + spacing) * (LoadScene.Level - 1));

		// Starts at 1, so the first pack keeps its scene setup.
		for (int i = 1; i < scrollList.childCount; i++) {
			if (!PlayerPrefsX.GetBoolArray ("PackLocked") [i]) {
				scrollList.GetChild (i).Find ("Button").gameObject.SetActive (true);
				scrollList.GetChild (i).Find ("LockImage").gameObject.SetActive (false);
				scrollList.GetChild (i).Find ("Text").gameObject.SetActive (true);
				scrollList.GetChild (i).Find ("ProgressBar").gameObject.SetActive (true);
			}
		}
			
		for (int i = 0; i < scrollList.childCount; i++) {
			scrollList.GetChild (i).Find ("ProgressBar").GetComponent<Slider> ().value = PlayerPrefsX.GetIntArray ("PackProgress") [i];
		}
	}
}
