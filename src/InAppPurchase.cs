/*
 * Attaches a behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class InAppPurchase : MonoBehaviour
{
	void Start()
	{
	}

	void Update ()
	{
	}
}
