/*
 * xUnit facts for enemy behaviour built on the Scene base class: walking the waypoint path into
 * the castle, looking aside when stuck, melee and tower strikes against armour, the heat aura,
 * animation choice, bullets and deaths. A fact places objects with Make, Marker and Hero, sets the
 * GameState values it relies on, advances frames with Play and then asserts on health, markers,
 * clones or the playing clip. Prefabs from Engine.Prefab never play or get found, so a "(Clone)"
 * that GameObject.Find returns proves a script instantiated it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
	/// <summary>
	/// Six path points on the z axis, 3 apart from z = 3 to z = 18, named like the program's "Way
	/// Point" objects.
	/// </summary>
	static void Path()
	{
		for (int i = 1; i <= 6; i++)
			Make("Way Point " + i, 0, 0.5f, 3 * i);
	}

	/// <summary>
	/// Builds an enemy of the given kind with the parts EnemyMover uses; its eyes sit 5 units to
	/// either side on x.
	/// </summary>
	static EnemyMover Enemy(int kind, float x = 0, float z = 0)
	{
		var enemy = Make("Enemy", x, 0.5f, z);
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Damage>();
		var mover = enemy.AddComponent<EnemyMover>();
		mover.Kind = kind;
		mover.waypoint = new Transform[6];
		mover.RightEye = Make("Right Eye", x + 5, 0.5f, z).transform;
		mover.LeftEye = Make("Left Eye", x - 5, 0.5f, z).transform;
		// Parented after they are placed, so moving the enemy carries both eyes along at their
		// offsets.
		mover.RightEye.parent = mover.LeftEye.parent = enemy.transform;
		mover.BloodPose = enemy.transform;
		mover.BloodObject = Engine.Prefab("Blood").transform;
		return mover;
	}

	static Damage Health(Component c) => c.gameObject.GetComponent<Damage>();

	[Fact]
	public void EnemyWalksThePathAndStrikesTheCastle()
	{
		Path();
		Marker("Gui Plus Blood");
		var castleMarker = Marker("Gui Plus Castel Blood");
		GameState.CastelLife = 100;
		var enemy = Enemy(0);
		enemy.speed = 5;
		Health(enemy).Health = 30;
		Health(enemy).DimondObject = Engine.Prefab("Diamond").transform;
		// Stops once the enemy is gone, since a destroyed object tests false; 500 frames bound the
		// walk.
		for (int i = 0; i < 500 && enemy; i++)
			Play(1);
		Assert.False(enemy);
		// No diamond clone may appear, so reaching the castle must not go through Damage's kill
		// path, which would leave one because DimondObject is set.
		Assert.Equal(70, GameState.CastelLife);
		Assert.True(castleMarker.show);
		Assert.Null(GameObject.Find("Diamond(Clone)"));
	}

	[Fact]
	public void StuckEnemyLooksLeftThenRight()
	{
		Path();
		var enemy = Enemy(2);
		enemy.speed = 0.01f;
		var sides = new List<int> { 0 };
		for (int i = 0; i < 400; i++)
		{
			Play(1);
			// Rounding to 4 places turns float drift into 0, so only real sideways movement
			// changes the side; the list starts at 0 for standing still.
			int side = Math.Sign(Math.Round(enemy.rigidbody.velocity.x, 4));
			if (sides[^1] != side)
				sides.Add(side);
		}
		Assert.Equal(new[] { 0, -1, 0, 1 }, sides.GetRange(0, 4));
	}

	[Fact]
	public void MeleeEnemyHitsTheHeroEveryHitTimeFrame()
	{
		var marker = Marker("Gui Plus Blood");
		var hero = Hero();
		GameState.GhulMeleePower = 20;
		GameState.GhulMeleeNearRange = 2;
		GameState.GhulMeleeFaarRange = 6;
		GameState.ItemArmor = 5;
		var enemy = Enemy(1, 1);
		enemy.haveToFindCastle = false;
		enemy.hitTimeFrame = 1;
		Play(60);
		// 85 is one hit: 20 power less 5 armour takes 15.
		Assert.Equal(85f, Health(hero.transform).Health);
		Assert.NotNull(GameObject.Find("Blood(Clone)"));
		Assert.True(marker.show);
	}

	[Fact]
	public void HitsFollowEachKindsPowerAndArmorNeverHeals()
	{
		Marker("Gui Plus Blood");
		GameState.GhulMeleeNearRange = 2;
		GameState.GhulMeleeFaarRange = 6;
		GameState.GhulMeleePower = 20;
		GameState.SmartMeleePower = 5;
		GameState.GunEnemyNearRange = 2;
		// Runs one kind against a new hero for 30 frames, then destroys both and plays a frame so
		// the next run starts clear; the destroyed hero's Damage is still reached through its
		// GameObject.
		float After(int kind, float armor)
		{
			var hero = Hero();
			GameState.ItemArmor = armor;
			var enemy = Enemy(kind, 1);
			enemy.haveToFindCastle = false;
			enemy.hitTimeFrame = 0.5f;
			Play(30);
			UnityEngine.Object.Destroy(enemy.gameObject);
			UnityEngine.Object.Destroy(hero);
			Play(1);
			return Health(hero.transform).Health;
		}
		// Armour 30 over power 20 leaves 100, not more; kind 5 takes 5 less 2 armour for 97; kind
		// 0 does not strike the hero here.
		Assert.Equal(100f, After(1, 30));
		Assert.Equal(97f, After(5, 2));
		Assert.Equal(100f, After(0, 0));
	}

	[Fact]
	public void HitmanStrikesTheNearestTower()
	{
		GameState.GhulTowerFightNearRange = 3;
		GameState.GhulTowerFightFaarRange = 6;
		Damage Tower(float x)
		{
			var tower = Make("Tower", x, 0.5f, 0);
			tower.tag = "towerBase";
			var health = tower.AddComponent<Damage>();
			health.Health = 500;
			return health;
		}
		// The tower at x 2 is nearest; the one at x -4 lies inside the far range of 6 yet must
		// stay at 500.
		var near = Tower(2);
		var far = Tower(-4);
		var enemy = Enemy(3);
		enemy.haveToFindCastle = false;
		enemy.hitTimeFrame = 1;
		Play(60);
		Assert.Equal(350f, near.Health);
		Assert.Equal(500f, far.Health);
	}

	[Fact]
	public void HeatAuraBurnsTheHeroNearby()
	{
		Path();
		Marker("Gui Plus Blood");
		GameState.EnemyMeleePower = 10;
		var hero = Hero(5);
		var enemy = Enemy(0);
		enemy.speed = 0;
		enemy.HeatSync = Make("Heat");
		enemy.HeatSync.AddComponent<Renderer>();
		enemy.BloodElectricObject = Engine.Prefab("Spark").transform;
		Play(1);
		Assert.False(enemy.HeatSync.renderer.enabled);

		// Brought within 1 unit, the hero lights the aura, which reaches a scale near 6; one burn
		// of EnemyMeleePower 10 leaves 90.
		hero.transform.position = new Vector3(1, 0.5f, 0);
		Play(100);
		Assert.True(enemy.HeatSync.renderer.enabled);
		Assert.Equal(6f, enemy.HeatSync.transform.localScale.x, 1);
		Play(50);
		Assert.Equal(90f, Health(hero.transform).Health);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		// Off the path the aura burns the same.
		enemy.haveToFindCastle = false;
		Play(150);
		Assert.Equal(80f, Health(hero.transform).Health);
	}

	[Fact]
	public void AnimationsFollowRangeAndMovement()
	{
		var hero = Hero();
		GameState.GhulMeleeNearRange = 2;
		var ghul = Make("Ghul", 10);
		ghul.AddComponent<Animation>();
		ghul.AddComponent<EnemyController>();
		var body = ghul.AddComponent<Rigidbody>();
		Play(10);
		Assert.True(ghul.animation.IsPlaying("idle"));
		Assert.Equal(0.6f, ghul.animation["walk"].speed);
		body.velocity = new Vector3(-1, 0, 0);
		Play(10);
		Assert.True(ghul.animation.IsPlaying("walk"));
		// Standing on the ghul puts the hero inside GhulMeleeNearRange 2, which switches the clip
		// to fight.
		hero.transform.position = ghul.transform.position;
		Play(1);
		Assert.True(ghul.animation.IsPlaying("fight"));

		var walker = Make("Walker", 5);
		walker.AddComponent<Animation>();
		walker.AddComponent<WalkAnimator>();
		walker.AddComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
		Play(5);
		Assert.True(walker.animation.IsPlaying("walk"));
		walker.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Play(10);
		Assert.False(walker.animation.IsPlaying("walk"));

		var magician = Make("Magician");
		magician.AddComponent<Animation>();
		var magic = Make("Magic").AddComponent<Animagic>();
		magic.MagicianObject = magician;
		Play(1);
		Assert.True(magician.animation.IsPlaying("air"));
		// Animagic moves state 1 on to 2 by itself between 20 and 40 frames; state 3 plays fire.
		magic.animeState = 1;
		Play(20);
		Assert.True(magician.animation.IsPlaying("magic"));
		Assert.Equal(1, magic.animeState);
		Play(20);
		Assert.Equal(2, magic.animeState);
		magic.animeState = 3;
		Play(1);
		Assert.True(magician.animation.IsPlaying("fire"));
	}

	[Fact]
	public void BulletHitsWhereTheHeroStood()
	{
		var hero = Hero();
		var bullet = Make("Bullet", 0, 0, 5).AddComponent<Bullet>();
		bullet.bloodObject = Engine.Prefab("Blood").transform;
		Play(1);
		Assert.Equal(100f, Health(hero.transform).Health);
		// The hero walks off and the bullet is put beside the origin; it still strikes for 5, is
		// destroyed and leaves blood at its own z.
		hero.transform.position = new Vector3(20, 0, 0);
		bullet.transform.position = new Vector3(0, 0, 0.5f);
		Play(1);
		Assert.Equal(95f, Health(hero.transform).Health);
		Assert.False(bullet);
		Assert.Equal(0.5f, GameObject.Find("Blood(Clone)").transform.position.z);
	}

	[Fact]
	public void DeathEndsTheHeroOrLeavesADiamond()
	{
		// A hero at 0 health and an enemy at -3 both die in the first frame; only the enemy leaves
		// a diamond, at its x of 4.
		var hero = Hero(health: 0);
		var enemy = Enemy(2);
		enemy.haveToFindCastle = false;
		Health(enemy).DimondObject = Engine.Prefab("Diamond").transform;
		Health(enemy).Health = -3;
		enemy.transform.position = new Vector3(4, 0.5f, 2);
		Play(1);
		Assert.False(GameState.HeroIsAlive);
		Assert.False(hero);
		Assert.False(enemy);
		Assert.Equal(4f, GameObject.Find("Diamond(Clone)").transform.position.x);
	}
}
