/*
 * Presses this object's Button whenever Escape, Android's back key, goes down.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndroidBackButton : MonoBehaviour {
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			transform.GetComponent<Button>().onClick.Invoke();
		
	}
}
