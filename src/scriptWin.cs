/*
 * Tracks the award the player gets and the mixed item name that three inventory slots make.
 * award.Start clears the slots and the award flags in GameState. award.displayAward raises the
 * award on its first call and counts calls up to three, and award.reset allows mixing once all
 * three slots hold positive values. award.Update shows or hides the mix GUI objects from
 * GameState.canMixAward each frame. awardMixingItem reads the same static slots every frame and
 * writes a name or a fixed caption to its GUIText.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class award : MonoBehaviour
{
	public static int awardStep = 0;
	/// <summary>
	/// Three slots shared through the class; elements are objects, so comparisons go through
	/// runtime operator calls. reset treats a value above 0 as filled, and awardMixingItem matches
	/// only 1 or 2.
	/// </summary>
	public static UnityScript.Lang.Array inventoryItem = new UnityScript.Lang.Array(new object[]{0, 0, 0});
	public GameObject mixedItemGui;
	public GameObject mixedItemInfo;

	public award()
	{
	}

	public virtual void Start()
	{
		GameState.awardIsGiven = 0;
		// The slots are static and keep values from earlier scenes, so they are cleared before
		// reset checks them.
		inventoryItem[0] = 0;
		inventoryItem[1] = 0;
		inventoryItem[2] = 0;
		reset();
		GameState.showAward = false;
		awardStep = 0;
		// Set explicitly because reset can only turn this on, never off.
		GameState.canMixAward = false;
	}

	public virtual void Update()
	{
		// Both objects must be assigned in the Inspector, since they are switched every frame.
		mixedItemGui.active = GameState.canMixAward;
		mixedItemInfo.active = GameState.canMixAward;
	}

	public virtual void displayAward()
	{
		// getAward runs only while the count is 0, so showAward and awardStep change once per
		// reset; e.g. four calls leave counts 1, 2, 3, 3.
		if (GameState.awardIsGiven == 0) {
			getAward();
		}
		GameState.awardIsGiven = checked(GameState.awardIsGiven + 1);
		if (GameState.awardIsGiven > 3) {
			GameState.awardIsGiven = 3;
		}
	}

	public virtual void getAward()
	{
		GameState.showAward = true;
		// Checked, so an overflow throws instead of wrapping.
		awardStep = checked(awardStep + 1);
	}

	public virtual void reset()
	{
		GameState.awardIsGiven = 0;
		// All three slots must be above 0; with any slot at 0, canMixAward keeps its previous
		// value.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", inventoryItem[0], 0)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", inventoryItem[1], 0)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", inventoryItem[2], 0))) {
			GameState.canMixAward = true;
		}
	}

	public virtual void Main()
	{
	}
} // class award

[System.Serializable]
public class awardMixingItem : MonoBehaviour
{
	public int mode;
	/// <summary>
	/// Keeps its last value when no pattern matches, so the shown name stays until another pattern
	/// matches; its default 0 shows "Golden".
	/// </summary>
	public int result;
	public string texts;

	public awardMixingItem()
	{
		texts = string.Empty;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		displayAward();
	}

	public virtual void displayAward()
	{
		// The eight checks cover every mix of 1 and 2 across the three slots and never overlap, so
		// at most one sets result; e.g. slots 2, 1, 2 give 8, "Wind".
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 1)) {
			result = 1;
		}
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 1)) {
			result = 2;
		}
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 2)) {
			result = 3;
		}
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 2)) {
			result = 4;
		}
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 1)) {
			result = 5;
		}
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 1)) {
			result = 6;
		}
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 2)) {
			result = 7;
		}
		if (RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && RuntimeServices.EqualityOperator(award.inventoryItem[2], 2)) {
			result = 8;
		}
		switch (result) {
		case 0:
			texts = "Golden";
			break;
		case 1:
			texts = "Ice";
			break;
		case 2:
			texts = "Knight";
			break;
		case 3:
			texts = "Magician";
			break;
		case 4:
			texts = "Soul";
			break;
		case 5:
			texts = "Fate";
			break;
		case 6:
			texts = "Master";
			break;
		case 7:
			texts = "Stone";
			break;
		case 8:
			texts = "Wind";
			break;
		}
		// Mode 0 shows the name and mode 1 a fixed caption; any other mode leaves the GUIText as
		// it was.
		if (mode == 0) {
			guiText.text = texts;
		}
		if (mode == 1) {
			guiText.text = "Power + Gun + Speed";
		}
	}

	public virtual void Main()
	{
	}
} // class awardMixingItem
