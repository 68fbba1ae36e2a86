/*
 * Sits on the SeletedGuns object of an arena; a finished rewarded video in GuiController calls
 * WeaponAmmoAddedOnWatchVideo, which adds a clip of ammo to the current gun.
 */
using UnityEngine;

public class SelectGun : MonoBehaviour {

	public void WeaponAmmoAddedOnWatchVideo()
	{
		GuiController.gunAmmo += 30;
		Debug.Log("Ammo added: " + GuiController.gunAmmo);
	}
}
