/*
 * Acts on the tower in GameState.selectedTower when this GUI element is clicked or its key is
 * pressed: kind 0 sells it, kind 1 upgrades it and kind 2 gives it air attack. Each action adds
 * sellPrice to GameState.Coins, shows the plus-coin display and spawns the sound and effect
 * prefabs at the tower. Tower data is reached by component name and late-bound property access, so
 * those names must match the tower's scripts.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class sellScript : MonoBehaviour
{
	public GameObject PawnerObject;
	public GameObject Sounder;
	public int sellPrice;
	public GameObject GuiPlusCoin;
	public Transform UpgradeEffect;
	public float timer;
	public bool hide;
	public int kind;

	public sellScript()
	{
	}

	public virtual void Start()
	{
		// Looked up by name; if it is absent, the coin display is skipped by the checks in each
		// action.
		GuiPlusCoin = GameObject.Find("Gui Plus Coin");
		guiTexture.enabled = false;
		guiText.enabled = false;
	}

	public virtual void Update()
	{
		string sign;
		// Zero and positive prices get a plus sign; negative ones already carry a minus, e.g. -30
		// shows as "-30".
		if (sellPrice >= 0) {
			sign = "+";
		} else {
			sign = string.Empty;
		}
		guiText.text = sign + sellPrice;
		if (!hide) {
			timer += Time.deltaTime;
		}
		// hide and timer are public; once hide is true the timer stops and nothing here clears it,
		// so showing the element again needs hide and timer reset from outside.
		if (timer > 0.1f) {
			hide = true;
			guiTexture.enabled = false;
			guiText.enabled = false;
		}
		if (!hide) {
			// Key shortcuts work only until hide is set; kinds 1 and 2 share the U key, so with
			// both visible one press runs both actions.
			if (kind == 0 && Input.GetKeyDown(KeyCode.L)) {
				Presskey();
			}
			if (kind == 1 && Input.GetKeyDown(KeyCode.U)) {
				Presskey();
			}
			if (kind == 2 && Input.GetKeyDown(KeyCode.U)) {
				Presskey();
			}
		}
	}

	public virtual void OnMouseDown()
	{
		if (!GameState.selectedTower) {
			guiTexture.enabled = false;
			guiText.enabled = false;
		} else {
			if (kind == 0) {
				SellTower();
			}
			if (kind == 1) {
				UpgradeTower();
			}
			if (kind == 2) {
				AirForceTower();
			}
		}
	}

	public virtual void AirForceTower()
	{
		if (!GameState.selectedTower) {
			return;
		}
		// Resets the tower's upgradeTimer and sets airAttackLevel to 1 on components looked up by
		// type name; a missing component or property fails at run time.
		RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("TowerGUI"), "upgradeTimer", 0f);
		RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "airAttackLevel", 1);
		GameState.Coins = checked(GameState.Coins + sellPrice);
		if (GuiPlusCoin) {
			RuntimeServices.SetProperty(GuiPlusCoin.GetComponent(typeof(ShowScore)), "show", true);
		}
		UnityEngine.Object.Instantiate(Sounder, GameState.selectedTower.transform.position, Quaternion.identity);
		UnityEngine.Object.Instantiate(UpgradeEffect, GameState.selectedTower.transform.position, Quaternion.identity);
	}

	public virtual void UpgradeTower()
	{
		if (!GameState.selectedTower) {
			return;
		}
		RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("TowerGUI"), "upgradeTimer", 0f);
		// upgradeLevel is raised first and then read back, so both health values grow by 50 times
		// the new level; e.g. going from level 1 to 2 adds 100 to Health and MaxHealth.
		RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "upgradeLevel", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "upgradeLevel"), 1));
		object upgradeLevel = UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "upgradeLevel");
		RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "Health", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "Health"), RuntimeServices.InvokeBinaryOperator("op_Multiply", upgradeLevel, 50)));
		RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "MaxHealth", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "MaxHealth"), RuntimeServices.InvokeBinaryOperator("op_Multiply", upgradeLevel, 50)));
		// sellPrice is added for upgrades too, so a cost is charged by giving a negative
		// sellPrice.
		GameState.Coins = checked(GameState.Coins + sellPrice);
		if (GuiPlusCoin) {
			RuntimeServices.SetProperty(GuiPlusCoin.GetComponent(typeof(ShowScore)), "show", true);
		}
		UnityEngine.Object.Instantiate(Sounder, GameState.selectedTower.transform.position, Quaternion.identity);
		UnityEngine.Object.Instantiate(UpgradeEffect, GameState.selectedTower.transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Unlike the other actions, this has no selection check; both callers test selectedTower
	/// before calling.
	/// </summary>
	public virtual void SellTower()
	{
		GameState.Coins = checked(GameState.Coins + sellPrice);
		if (GuiPlusCoin) {
			RuntimeServices.SetProperty(GuiPlusCoin.GetComponent(typeof(ShowScore)), "show", true);
		}
		UnityEngine.Object.Instantiate(Sounder, GameState.selectedTower.transform.position, Quaternion.identity);
		// The replacement object takes the tower's x and z with y fixed at 0.5, and its position
		// is read before the tower is destroyed.
		UnityEngine.Object.Instantiate(PawnerObject, new Vector3(GameState.selectedTower.transform.position.x, 0.5f, GameState.selectedTower.transform.position.z), Quaternion.identity);
		UnityEngine.Object.Destroy(GameState.selectedTower);
	}

	/// <summary>
	/// Mirrors OnMouseDown, so keys and clicks run the same action for each kind.
	/// </summary>
	public virtual void Presskey()
	{
		if (!GameState.selectedTower) {
			guiTexture.enabled = false;
			guiText.enabled = false;
		} else {
			if (kind == 0) {
				SellTower();
			}
			if (kind == 1) {
				UpgradeTower();
			}
			if (kind == 2) {
				AirForceTower();
			}
		}
	}

	public virtual void Main()
	{
	}
} // class sellScript
