using UnityEngine;
using UnityEngine.UI;

public class CopyrightInfo : MonoBehaviour
{
	void Awake()
	{
		transform.Find ("Image").GetComponent<Image> ().sprite = LoadScene.copyrightImage;
		// Text comes from LoadScene.setCopyrightText, indexed by the flat level index.
		transform.Find ("Text").GetComponent<Text>().text = "©" + LoadScene.copyrightText;
		transform.Find ("Image").gameObject.SetActive (true);
		transform.Find ("Text").gameObject.SetActive (true);
	}
}
