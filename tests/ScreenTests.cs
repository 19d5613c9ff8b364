/*
 * Scene tests for the end-of-level score board and the award screens. The board is checked for its
 * final score, its win or loss text and the best score per level slot. The award screens are
 * checked for granting, choosing with clicks and naming mixed items.
 */
using System;
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	static EndScoreBoard Board()
	{
		foreach (var name in new[] { "GUI Score", "GUI WinOreLoose", "GUI HScore", "GUI FScore", "GUI TotalWave" })
			Label(name);
		return Make("Board").AddComponent<EndScoreBoard>();
	}

	[Fact]
	public void EndBoardShowsTheScoresAndKeepsTheBest()
	{
		GameState.winLevel = true;
		// The final score is score plus hero score: 1200 + 300 gives 1500, stored as the best for
		// level 4's slot.
		GameState.Score = 1200;
		GameState.HeroScore = 300;
		GameState.TotalWave = 7;
		GameState.CurrentloadedLevel = 4;
		Application.LoadLevel(2);
		Play(1);
		Board();
		Play(1);
		Assert.Equal(new[] { "Score: 1200", "Hero Score: 300", "FinalScore: 1500", "Total Waves: 7", "Congratulations!" },
			Array.ConvertAll(new[] { "GUI Score", "GUI HScore", "GUI FScore", "GUI TotalWave", "GUI WinOreLoose" }, Text));
		Assert.Equal(1500, save.level1Score);

		GameState.winLevel = false;
		GameState.levelKind = "HeroDefend";
		// A lost HeroDefend level scores 0 and lists orbs instead of waves. The stored best of
		// 1500 stays.
		GameState.Orbs = 12;
		Play(1);
		Assert.Equal(new[] { "FinalScore: 0", "Total Orbs: 12", "Game Over" }, Array.ConvertAll(new[] { "GUI FScore", "GUI TotalWave", "GUI WinOreLoose" }, Text));
		Assert.Equal(1500, save.level1Score);

		Engine.KeysDown.Add(KeyCode.Escape);
		Play(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BestScoreIsKeptPerLevelSlot()
	{
		GameState.winLevel = true;
		GameState.HeroScore = 20;
		Board();
		// Maps the loaded level to the save slot it fills: 4 to slot 1, 1 to 2, 5 to 3, 7 to 4,
		// and 8 to 5.
		foreach (var (level, slot) in new (int, Func<int>)[] { (4, () => save.level1Score), (1, () => save.level2Score), (5, () => save.level3Score), (7, () => save.level4Score), (8, () => save.level5Score) })
		{
			GameState.CurrentloadedLevel = level;
			// Before the level 8 case, slot 3 is set to 10000, so the 520 checked in slot 5 cannot
			// come from slot 3.
			save.level3Score = level == 8 ? 10000 : save.level3Score;
			GameState.Score = 500;
			Play(1);
			GameState.Score = 300;
			Play(1);
			// 500 + 20 gives 520. The later 300 + 20 = 320 is lower and does not replace it.
			Assert.Equal(520, slot());
		}
	}

	static AwardGui Choice(int mode)
	{
		var choice = Label("Choice " + mode).AddComponent<AwardGui>();
		choice.mode = mode;
		return choice;
	}

	/// <summary>
	/// Presses the left button over the choice for one frame, then releases it and moves the
	/// pointer away so later frames see no click.
	/// </summary>
	static void Click(AwardGui choice)
	{
		Engine.Pointer = choice.gameObject;
		Engine.MouseButtons.Add(0);
		Play(1);
		Engine.MouseButtons.Clear();
		Engine.Pointer = null;
	}

	[Fact]
	public void AwardIsGrantedChosenAndMixed()
	{
		var mixGui = Make("Mix");
		var mixInfo = Make("Mix Info");
		var screen = Make("Award").AddComponent<award>();
		screen.mixedItemGui = mixGui;
		screen.mixedItemInfo = mixInfo;
		var red = Marker("Gui Plus awardRed");
		var panel = Make("Panel").AddComponent<AwardGui>();
		var first = Choice(1);
		var second = Choice(2);
		var slot = Label("Slot").AddComponent<AwardInventory>();
		(slot.ATexture, slot.BTexture, slot.CTexture) = (new Texture(), new Texture(), new Texture());
		Marker("Gui Plus awardBlue");
		var mix = Label("Mix Name").AddComponent<awardMixingItem>();
		// The award comes more than a second after the scene loads.
		Play(60);
		// The panel waits hidden at y -1.5 and the mix screen stays inactive.
		Assert.Equal(-1.5f, panel.transform.position.y);
		Assert.False(mixGui.active);
		Assert.Same(slot.ATexture, slot.guiTexture.texture);

		for (int i = 0; i < 4; i++)
			screen.displayAward();
		Assert.Equal((1, 3, true), (award.awardStep, GameState.awardIsGiven, GameState.showAward));
		Play(60);
		// Sixty frames later the panel has slid up to 0.14.
		Assert.Equal(0.14f, panel.transform.position.y, 3);
		Assert.True(red.show);

		Click(second);
		Assert.False(GameState.showAward);
		Play(1);
		Assert.Equal(-1.5f, panel.transform.position.y);
		// Choosing the second item shows the C texture in the slot.
		Assert.Same(slot.CTexture, slot.guiTexture.texture);

		screen.reset();
		screen.displayAward();
		Click(first);
		screen.reset();
		Assert.False(GameState.canMixAward);
		screen.displayAward();
		first.gameObject.active = second.gameObject.active = false;
		// With both choices inactive and slot 2 set, the reset screen shows the mix name and info
		// and hides the slot.
		award.inventoryItem[2] = 1;
		screen.reset();
		Play(1);
		Assert.True(mixGui.active && mixInfo.active);
		Assert.False(slot.gameObject.active);
		Assert.Equal("Fate", mix.guiText.text);
	}

	[Fact]
	public void MixTableNamesEveryPattern()
	{
		var mix = Label("Mix Name").AddComponent<awardMixingItem>();
		Play(1);
		// All-zero slots are named Golden.
		Assert.Equal("Golden", mix.guiText.text);
		var names = new[] { "Ice", "Knight", "Magician", "Soul", "Fate", "Master", "Stone", "Wind" };
		var patterns = new[] { (1, 1, 1), (1, 2, 1), (1, 2, 2), (1, 1, 2), (2, 1, 1), (2, 2, 1), (2, 2, 2), (2, 1, 2) };
		for (int i = 0; i < names.Length; i++)
		{
			(award.inventoryItem[0], award.inventoryItem[1], award.inventoryItem[2]) = (patterns[i].Item1, patterns[i].Item2, patterns[i].Item3);
			Play(1);
			Assert.Equal(names[i], mix.guiText.text);
		}
		// A zero in a slot leaves the last name, Wind, in place.
		award.inventoryItem[1] = 0;
		Play(1);
		Assert.Equal("Wind", mix.guiText.text);
		// Mode 1 shows what the mix grants instead of its name.
		mix.mode = 1;
		Play(1);
		Assert.Equal("Power + Gun + Speed", mix.guiText.text);
	}
}
