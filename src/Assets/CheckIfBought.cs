/*
 * Unlocks the full game once the levelupg item shows as bought. Start asks AndroidPurchases to
 * load, then polls BoughtOrNot every 0.3 s. Until a purchase is reported, each poll writes
 * LiteVersion = 1. Once it is reported, LiteVersion is cleared and a scene is loaded; old devices
 * go through transfer_olddevice, with the target stored in GotoLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckIfBought : MonoBehaviour {

	public virtual void Start() {
		Debug.Log("Give command AndroidPurchases.Load");
		AndroidPurchases.Load();
		InvokeRepeating("BoughtOrNot", 0.3f, 0.3f);
	}

	public virtual void BoughtOrNot() {
		if (AndroidPurchases.HasPurchased("levelupg")) {
			PlayerPrefs.SetInt("LiteVersion", 0);
			print("Set LiteVersion Off - Has bought, so redirect");
			string aString = PlayerPrefs.GetString("BuyRedirect");
			// Any BuyRedirect other than LevelSelect leads to level3_0011_simplestone, including
			// an unset, empty value.
			if (aString == "LevelSelect") {
				Debug.Log("redirect to levelselect");
				if (PlayerPrefs.GetInt("OldDevice") == 1) {
					PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
					Application.LoadLevel("transfer_olddevice");
				}
				else {
					Application.LoadLevel("levelselect_final");
				}
			}
			else {
				Debug.Log("redirect to level 21");
				if (PlayerPrefs.GetInt("OldDevice") == 1) {
					PlayerPrefs.SetString("GotoLevel", "level3_0011_simplestone");
					Application.LoadLevel("transfer_olddevice");
				}
				else {
					Application.LoadLevel("level3_0011_simplestone");
				}
			}
		}
		else {
			PlayerPrefs.SetInt("LiteVersion", 1);
			print("Set LiteVersion ON!");
		}
	}

	public virtual void Main() {
	}
}
