// The start: does the engine's part for one level. It lays out the in-game level with the engine
// stand-in's own calls, loads it as level 4, plays fixed steps and prints the HUD once a second;
// when the level ends it lays out the end board, plays a frame and prints its texts.
// Effect prefabs are blank placeholders.
using System;
using UnityEngine;

static class Program
{
	static GUIText Text(string name)
	{
		var o = new GameObject(name);
		o.AddComponent<GUITexture>();
		return o.AddComponent<GUIText>();
	}

	static Transform At(string name, float x, float z, Transform parent = null)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, 0.5f, z);
		o.transform.parent = parent;
		return o.transform;
	}

	static void Main()
	{
		Application.LoadLevel(4);
		Engine.Frame();

		GUIText coins = Text("GUI Text Coins"), castle = Text("GUI Castel Text"), score = Text("GUI Text Score");
		foreach (var name in new[] { "Gui Catel Bar", "Gui Coin back black", "GUI ExpUI" })
			Text(name);
		Text("GUITextHScore").transform.parent = new GameObject("GuiScores").transform;
		var hud = new GameObject("Hud").AddComponent<HudController>();
		hud.heroObject = Engine.Prefab("Hero");
		hud.heroObject.tag = "Hero";
		hud.heroObject.AddComponent<Damage>();
		hud.Item = hud.ItemCastelLife = hud.ItemMadness = hud.ItemArmor = hud.ItemSpeed = hud.ItemMechanics = Engine.Prefab("Item").transform;
		foreach (var name in new[] { "Gui Plus Coin", "Gui Plus Blood", "Gui Plus Castel Blood" })
			Text(name).gameObject.AddComponent<ShowScore>();

		for (int i = 1; i <= 6; i++)
			At("Way Point " + i, 24 - 4 * i, 10 - i % 2 * 4);
		var enemy = At("Ghul", 24, 0).gameObject;
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Animation>();
		enemy.AddComponent<EnemyController>();
		enemy.AddComponent<Damage>().Health = 30;
		var mover = enemy.AddComponent<EnemyMover>();
		mover.speed = 3;
		mover.waypoint = new Transform[6];
		mover.RightEye = At("Right Eye", 25, 0, enemy.transform);
		mover.LeftEye = At("Left Eye", 23, 0, enemy.transform);
		mover.BloodPose = enemy.transform;
		mover.BloodObject = Engine.Prefab("Blood").transform;

		var coin = At("Coin", 1, 0).gameObject.AddComponent<CoinPickup>();
		coin.Sounder = Engine.Prefab("Coin Sound").transform;
		coin.ExplodeDimond = Engine.Prefab("Diamond Burst").transform;

		for (int frame = 1; Application.loadedLevel == 4; frame++)
		{
			Engine.Frame();
			if (frame % 50 == 0 || Application.loadedLevel != 4)
				Console.WriteLine($"{frame * 0.02f,5:0.00}s  coins {coins.text}  castle {castle.text}  score {score.text}");
		}
		Console.WriteLine(GameState.winLevel ? "Level won." : "Level lost.");

		GUIText[] board = { Text("GUI WinOreLoose"), Text("GUI Score"), Text("GUI HScore"), Text("GUI FScore"), Text("GUI TotalWave") };
		new GameObject("End Board").AddComponent<EndScoreBoard>();
		Engine.Frame();
		foreach (var text in board)
			Console.WriteLine(text.text);
	}
}
