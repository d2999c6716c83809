using UnityEngine;
using UnityEngine.UI;

public class InAppPurchase : MonoBehaviour
{
	void Start()
	{
	}

	void Update ()
	{
	}
}
