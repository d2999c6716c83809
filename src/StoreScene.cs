/*
 * The back button returns to the scene named in LoadScene.PrevScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoreScene : MonoBehaviour {

	void Awake () {
	}

	public void StoreBackButton() {
		SceneManager.LoadScene (LoadScene.PrevScene);
	}
}
