/*
 * Serializable record of one in-app purchase: texture, price, title, id, and an Action delegate.
 */
using UnityEngine;
using System;

[System.Serializable]
public class IAP {
	public Texture texture;
	public System.Action IAPType;
	public string price;
	public string title;
	public string IAP_ID;
}
