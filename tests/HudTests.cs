/*
 * Scene tests for the in-game HUD. Hud builds the labels that HudController looks up by name, then
 * attaches the hero prefabs. Each test then sets GameState fields and plays frames, and checks
 * what the controller wrote back: texts, bar widths, level loads and dropped items. Expected
 * numbers come from a deltaTime of 0.02 per frame.
 */
using System;
using UnityEngine;
using Xunit;

public class HudTests : Scene
{
	/// <summary>The in-game level: the HUD objects that HudController looks up and the hero prefabs.</summary>
	static HudController Hud()
	{
		// Level 4 is the level the HUD records as CurrentloadedLevel. Later tests check
		// loadedLevel against it to tell whether the level ended.
		Application.LoadLevel(4);
		Play(1);
		foreach (var name in new[] { "GUI Text Coins", "GUI Castel Text", "Gui Catel Bar", "Gui Coin back black", "GUI Text Score", "GUI ExpUI" })
			Label(name);
		// The high-score label is looked up by path, so it must sit under a GuiScores parent.
		Label("GUITextHScore").transform.parent = Make("GuiScores").transform;
		var hud = Make("Hud").AddComponent<HudController>();
		hud.heroObject = Engine.Prefab("Hero");
		hud.heroObjectFox = Engine.Prefab("Fox");
		// Both heroes get a Damage component, whichever of them the HUD spawns.
		hud.heroObject.AddComponent<Damage>();
		hud.heroObjectFox.AddComponent<Damage>();
		return hud;
	}

	/// <summary>
	/// Reads the pixel inset width, which is how the HUD scales its bars and backings.
	/// </summary>
	static float Width(string name) => GameObject.Find(name).guiTexture.pixelInset.width;

	[Fact]
	public void HudSpawnsTheHeroAndShowsTheLevel()
	{
		// Hero number 2 selects the Fox prefab, as the clone name checked below shows.
		GameState.CurrentSelectedHero = 2;
		GameState.Coins = 5;
		// Hearts start at 0 so the test can see the HUD reset them to 3.
		GameState.Hearts = 0;
		Hud();
		Play(1);
		Assert.Equal("Fox(Clone)", GameState.HeroObject.name);
		Assert.True(GameState.HeroIsAlive);
		Assert.Equal(3, GameState.Hearts);
		Assert.Equal(4, GameState.CurrentloadedLevel);
		Assert.Equal("5", Text("GUI Text Coins"));
		Assert.Equal("20", Text("GUI Castel Text"));
		Assert.Equal(-2f, Width("Gui Catel Bar"));
		Assert.Equal(36f, Width("Gui Coin back black"));

		GameState.Score = 35;
		// One frame at 0.02 takes the armor timer from 1 to 0.98. Fifty more frames would pass
		// zero, but it stays at 0.
		GameState.ItemArmor = 1;
		Play(1);
		Assert.Equal("35", Text("GUI Text Score"));
		Assert.Equal("35", Text("/GuiScores/GUITextHScore"));
		Assert.Equal(1, GameState.HeroLevel);
		// Score 35 lies halfway between the level-1 threshold of 20 and the level-2 threshold of
		// 50, so the experience bar is 50 wide.
		Assert.Equal(50f, Width("GUI ExpUI"));
		Assert.Equal(0.98f, GameState.ItemArmor, 3);
		Play(50);
		Assert.Equal(0f, GameState.ItemArmor);

		GameState.CastelLife = 0;
		Play(1);
		// A castle life of 0 loads level 2, which the end board tests also use.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void HeroLevelsFollowHeroScore()
	{
		Hud();
		Play(1);
		// Each tuple holds a score, the expected hero level and the bar width. For example 19 of
		// 20 gives 95, and 199 between 70 and 200 gives 99 after the int cast. Gun power is
		// expected to be 5 plus the level.
		foreach (var (score, level, bar) in new[] { (19, 0, 95), (20, 1, 0), (50, 2, 0), (70, 3, 0), (199, 3, 99), (200, 4, 0) })
		{
			GameState.Score = score;
			Play(1);
			Assert.Equal((score, level, bar, 5 + level), (GameState.HeroScore, GameState.HeroLevel, (int)Width("GUI ExpUI"), GameState.HeroGunPower));
		}
		GameState.HeroIsAlive = false;
		Play(1);
		Assert.Equal(0, GameState.HeroScore);
		// Score that the towers earn while the hero is dead never reaches the hero.
		GameState.Score = 230;
		Play(1);
		GameState.HeroIsAlive = true;
		GameState.Score = 235;
		Play(1);
		// Only the rise from 230 to 235 after revival is credited, so HeroScore is 5 rather than
		// 235.
		Assert.Equal(5, GameState.HeroScore);
	}

	[Fact]
	public void CoinBackingFitsTheDigitCount()
	{
		Hud();
		// The backing widens with the coin count's digits, but 100000 is expected to get the
		// two-digit width of 48.
		foreach (var (coins, width) in new[] { (5, 36), (50, 48), (500, 57), (5000, 71), (50000, 89), (100000, 48) })
		{
			GameState.Coins = coins;
			Play(1);
			Assert.Equal(width, Width("Gui Coin back black"));
		}
	}

	[Fact]
	public void LevelEndsOnLossOrWinAndEscapeLeaves()
	{
		// Each call builds a fresh HUD and reloads level 4. GameState is not reset between calls,
		// because the Scene constructor runs once per test, so values such as Orbs carry over.
		int End(Action set, bool toCastle = true)
		{
			var hud = Hud();
			hud.HaveToGoToCastel = toCastle;
			Play(1);
			set();
			Play(1);
			return Application.loadedLevel;
		}
		Assert.Equal(2, End(() => GameState.CastelLife = 0));
		Assert.Equal(2, End(() => GameState.winLevel = true));
		// With HaveToGoToCastel off, losing the hearts while the hero lives keeps the level
		// running and marks it as a HeroDefend level.
		Assert.Equal(4, End(() => GameState.Hearts = 0, false));
		Assert.Equal("HeroDefend", GameState.levelKind);
		Assert.Equal(2, End(() => { GameState.Hearts = 0; GameState.HeroIsAlive = false; }, false));
		// Orbs 49 keeps the level running, and 50 ends it as a win.
		Assert.Equal(4, End(() => GameState.Orbs = 49, false));
		Assert.Equal(2, End(() => GameState.Orbs = 50, false));
		Assert.True(GameState.winLevel);
		// Escape leaves to level 0.
		Assert.Equal(0, End(() => Engine.KeysDown.Add(KeyCode.Escape)));
	}

	[Fact]
	public void ItemsDropOnTheirTimerAndUnlockWithLevel()
	{
		var hud = Hud();
		// With a gift period of 0.1 s, 500 frames (10 s) give room for many drops. The upper bound
		// of 500 / 6 is 83.
		hud.GiftPriud = 0.1f;
		var names = new[] { "Item", "Castle Life", "Madness", "Armor", "Speed", "Mechanics" };
		// Each prefab is tagged Item so that every drop can be found by tag.
		var items = Array.ConvertAll(names, name => { var item = Engine.Prefab(name); item.tag = "Item"; return item.transform; });
		(hud.Item, hud.ItemCastelLife, hud.ItemMadness, hud.ItemArmor, hud.ItemSpeed, hud.ItemMechanics) = (items[0], items[1], items[2], items[3], items[4], items[5]);
		Play(500);
		var drops = GameObject.FindGameObjectsWithTag("Item");
		Assert.InRange(drops.Length, 1, 500 / 6);
		Assert.All(drops, d => Assert.Equal(7f, d.transform.position.y));
		// Speed and Mechanics items are not dropped at the starting score. Score 100 unlocks them.
		Assert.Null(GameObject.Find("Speed(Clone)"));
		Assert.Null(GameObject.Find("Mechanics(Clone)"));
		GameState.Score = 100;
		Play(1000);
		Assert.NotNull(GameObject.Find("Speed(Clone)"));
		Assert.NotNull(GameObject.Find("Mechanics(Clone)"));
	}

	[Fact]
	public void CountersIconsAndTogglesFollowTheState()
	{
		GameState.ItemMadness = 2.6f;
		GameState.TotalWave = 3;
		GameState.Orbs = 4;
		GameState.Hearts = 2;
		GameState.HeroLevel = 1;
		GUIText Counter(int kind)
		{
			var counter = Label("Counter " + kind).AddComponent<ItemCounterText>();
			counter.kind = kind;
			counter.guiText.text = "before";
			return counter.guiText;
		}
		GUITexture Icon(int kind) { var icon = Label("Icon").AddComponent<ItemIconOpacity>(); icon.kind = kind; return icon.guiTexture; }
		GUITexture Heart(float level) { var heart = Label("Heart").AddComponent<HeartsUiToggle>(); heart.LevelOfUi = level; return heart.guiTexture; }
		GUITexture Star(float level) { var star = Label("Star").AddComponent<HeroLevelUiToggle>(); star.LevelOfUi = level; return star.guiTexture; }
		// Kinds 0, 1, 4, 5, 6 and 7. Kind 5 is expected to keep its "before" text.
		var counters = Array.ConvertAll(new[] { 0, 1, 4, 5, 6, 7 }, Counter);
		var icons = new[] { Icon(0), Icon(1) };
		var toggles = new[] { Heart(2), Heart(3), Star(1), Star(2) };
		Play(1);
		// "Collect 46 orbs" is 50 minus the 4 orbs held, which matches the orb count that wins a
		// level in the test above.
		Assert.Equal(new[] { "3", "", "Wave: 3", "before", "Orbs: 4", "Collect 46 orbs" }, Array.ConvertAll(counters, c => c.text));
		Assert.Equal(new[] { 1f, 0.2f }, Array.ConvertAll(icons, i => i.color.a));
		// Two hearts enable the level-2 heart and not the level-3 one. Hero level 1 enables only
		// the first star.
		Assert.Equal(new[] { true, false, true, false }, Array.ConvertAll(toggles, t => t.enabled));
	}
}
