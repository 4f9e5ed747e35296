/*
 * Holds one purchasable item's name, price text, per-store IDs and purchase flags.
 */
using UnityEngine;

public class AVInAppID
{
	public string Name;
	public string Price = string.Empty;

	public string iOSID;
	public string MacID;
	public string AndroidID;
	public string AmazonID;
	public string AmazonUGID;
	public string WindowsPhoneID;
	public string FacebookID;
	
	public bool Managed;
	public InAppBoughtFunction OnBought;
	public string Display;
	public bool isConsumable = false;
	
	/// <summary>
	/// Stored in PlayerPrefs under Name, with 0 when nothing is stored yet. Each set saves at once,
	/// and items that share a Name share the count.
	/// </summary>
	public int AmountBought
	{
		set{ PlayerPrefs.SetInt(Name, value); PlayerPrefs.Save(); }
		get{ return PlayerPrefs.GetInt(Name, 0); }
	}
}
