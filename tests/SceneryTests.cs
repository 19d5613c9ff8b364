/*
 * Scene tests for menu and scenery scripts: hover fading, camera turning, following, billboards,
 * floating counters, effects, patrols, orb drops and one-time triggers. Each test builds the
 * objects it needs, plays frames and checks positions, rotations, colours or destroyed objects.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
	[Fact]
	public void MenuButtonFadesUnderThePointerAndStartsTheGame()
	{
		var button = Label("Play").AddComponent<HoverFadeButton>();
		// While the pointer is on the button its alpha settles at 0.5. Off the button it falls
		// back to 0.2.
		Engine.Pointer = button.gameObject;
		Play(100);
		Assert.Equal(0.5f, button.guiTexture.color.a, 2);
		Engine.Pointer = null;
		Play(100);
		Assert.Equal(0.2f, button.guiTexture.color.a, 2);
		// Holding Escape quits. A left click over the button loads level 3.
		Engine.KeysHeld.Add(KeyCode.Escape);
		Play(1);
		Assert.True(Engine.QuitCalled);
		Engine.Pointer = button.gameObject;
		Engine.MouseButtons.Add(0);
		Play(1);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void CameraTurnsWhileThePointerIsOnItsHotspot()
	{
		var tracker = Make("Camera Tracker");
		// This Camera is the game's component with a Camtracker field, not UnityEngine.Camera,
		// which the counter test names in full.
		var hotspot = Make("Hotspot").AddComponent<Camera>();
		hotspot.Camtracker = tracker.transform;
		Engine.Pointer = hotspot.gameObject;
		Play(50);
		Engine.Pointer = null;
		Play(10);
		// The tracker stays turned after the pointer leaves, with a forward x of about 0.2588.
		Assert.Equal(0.2588f, (tracker.transform.rotation * Vector3.forward).x, 3);
	}

	[Fact]
	public void ObjectsFollowFaceAndGiveWay()
	{
		var hero = Hero(3, 4);
		hero.transform.position = new Vector3(3, 2, 4);
		// The hero is dead here, so the birth effect below is still alive after the first frame.
		GameState.HeroIsAlive = false;
		var follow = Make("Follow", 0, 9, 0).AddComponent<FollowPlayer>();
		var flat = Make("Flat", 0, 9, 0).AddComponent<FollowPlayer>();
		// Mode 1 follows only x and z and keeps the object's own height of 9, while the default
		// mode copies all three axes.
		flat.Mode = 1;
		// The camera is behind the board on negative z, so the board's forward ends up at z -1,
		// facing it.
		Make("Main Camera", 0, 0, -10);
		var board = Make("Board").AddComponent<BillBoard>();
		// Selected hero 1 keeps character 1 in place at z 0 and sends character 2 away to z -700.
		GameState.CurrentSelectedHero = 1;
		GameOverCharacter Character(int number)
		{
			var character = Make("Character", 0, 0, 5).AddComponent<GameOverCharacter>();
			character.thischaracter = number;
			return character;
		}
		var chosen = Character(1);
		var other = Character(2);
		var birth = Make("Birth").AddComponent<BornEffecrt>();
		var menuRoot = Make("Menu Root", 2, 0, 2).AddComponent<FourButtonsRoot>();
		menuRoot.CreateObject = Engine.Prefab("Four Buttons").transform;
		Play(1);
		Assert.Equal((3f, 2f, 4f), (follow.transform.position.x, follow.transform.position.y, follow.transform.position.z));
		Assert.Equal((3f, 9f, 4f), (flat.transform.position.x, flat.transform.position.y, flat.transform.position.z));
		Assert.Equal(-1f, (board.transform.rotation * Vector3.forward).z, 3);
		Assert.Equal((0f, -700f), (chosen.transform.position.z, other.transform.position.z));
		Assert.True(birth);

		GameState.HeroIsAlive = true;
		// About two seconds after the hero revives, the birth effect is gone. The menu root lasts
		// three frames longer, then leaves its Four Buttons at its own x of 2.
		Play(98);
		Assert.False(birth);
		Assert.True(menuRoot);
		Play(3);
		Assert.False(menuRoot);
		Assert.Equal(2f, GameObject.Find("Four Buttons(Clone)").transform.position.x);
	}

	[Fact]
	public void CounterLabelRisesAndVanishes()
	{
		var eye = Make("Main Camera", 0, 0, -10);
		eye.tag = "MainCamera";
		eye.AddComponent<UnityEngine.Camera>();
		var counter = Make("Counter").AddComponent<GUiCounter>();
		counter.Text = "+5";
		Play(1);
		// The label is drawn 28 pixels left of x 320.
		var (first, text) = Engine.Labels[0];
		Assert.Equal(("+5", 320f - 28), (text, first.x));
		Play(1);
		// A smaller screen y means the label rises.
		Assert.True(Engine.Labels[0].position.y < first.y);
		// After 36 frames the counter is destroyed. The next frame draws no label.
		Play(34);
		Assert.False(counter);
		Play(1);
		Assert.Empty(Engine.Labels);
	}

	[Fact]
	public void EffectsMoveScaleAndShow()
	{
		var riser = Make("Riser").AddComponent<RisingMover>();
		var scaler = Make("Scaler").AddComponent<Scaler>();
		var waving = Make("Waving").AddComponent<Waving>();
		(waving.maxim, waving.speed) = (0.11f, 1);
		var win = Make("Win");
		win.AddComponent<Renderer>();
		win.AddComponent<WinEffect>();
		var saver = Make("Saver").AddComponent<ScoreSaver>();
		// ScoreSaver is expected to read level3Score into savedScore.
		save.level3Score = 640;
		Play(5);
		Assert.Equal(0.1f, riser.transform.position.y, 3);
		Assert.Equal(0.15f, scaler.transform.localScale.y, 3);
		Assert.Equal(0.1f, waving.transform.localScale.z, 3);
		Assert.False(win.renderer.enabled);
		Assert.Equal(640, saver.savedScore);
		GameState.winLevel = true;
		Play(3);
		Assert.Equal(0.06f, waving.transform.localScale.x, 3);
		Assert.True(win.renderer.enabled);
		Play(40);
		// After 40 more frames the scaler has shrunk to zero or below.
		Assert.True(scaler.transform.localScale.x <= 0);
	}

	[Fact]
	public void PatrolEyeSeesCollidersAndBulletsBurst()
	{
		var eye = Make("Eye");
		eye.AddComponent<Renderer>();
		var sight = eye.AddComponent<Eye>();
		var patrol = Make("Patrol");
		patrol.AddComponent<Rigidbody>();
		var mover = patrol.AddComponent<WaypointMover>();
		mover.waypoint = new[] { Make("Post 0").transform, Make("Post 1", 10).transform };
		mover.eyeObject = eye;
		Play(2);
		Assert.Equal(0, sight.see);
		// Two frames toward the post at x 10 move the patrol 0.7.
		Assert.Equal(0.7f, patrol.transform.position.x, 3);
		Assert.Equal(Color.green, eye.renderer.material.color);
		// At its last post the patrol turns back to the first.
		Play(20);
		// After turning back at the last post, the patrol is below x 8 again.
		Assert.True(patrol.transform.position.x < 8);
		// A collider at x 1 falls in the eye's sight, so CanSee returns 1 and the eye turns red.
		Make("Rock", 1).AddComponent<SphereCollider>();
		Play(1);
		Assert.Equal((1, Color.red), (sight.CanSee(), eye.renderer.material.color));

		var wall = Make("Wall", 0, 0, 20);
		wall.AddComponent<SphereCollider>();
		wall.AddComponent<Esabat>().ExplodeBadaneh = Engine.Prefab("Burst").transform;
		// A plain collider touching the wall makes no burst. Only an object tagged Bullet does.
		Make("Stone", 0, 0, 20.5f).AddComponent<SphereCollider>();
		Play(1);
		Assert.Null(GameObject.Find("Burst(Clone)"));
		var shot = Make("Shot", 0, 0.5f, 20);
		shot.tag = "Bullet";
		shot.AddComponent<SphereCollider>();
		Play(2);
		Assert.Equal(1f, GameObject.Find("Burst(Clone)").transform.position.y);
		// Exactly one burst exists, and it is Untagged.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "Burst(Clone)");
	}

	[Fact]
	public void OrbGiverDropsOnlyOnAFreeSpot()
	{
		var blocker = Make("Blocker");
		// A 30-unit blocker covers every spot near the giver, so no orb drops while canGiveOrb
		// stays true.
		blocker.AddComponent<SphereCollider>().radius = 30;
		var giver = Make("Giver").AddComponent<OrbGiver>();
		giver.OrbObject = Engine.Prefab("Orb").transform;
		Play(5);
		Assert.True(GameState.canGiveOrb);
		Assert.Null(GameObject.Find("Orb(Clone)"));
		blocker.transform.position = new Vector3(0, 0, 7);
		blocker.GetComponent<SphereCollider>().radius = 3;
		Play(200);
		Assert.False(GameState.canGiveOrb);
		var orb = GameObject.Find("Orb(Clone)").transform.position;
		// Once the blocker shrinks and moves, the orb lands at least 5 from it at height 3, and
		// canGiveOrb turns false.
		Assert.True(Vector3.Distance(orb, blocker.transform.position) >= 5);
		Assert.Equal(3f, orb.y);
	}

	class Once : onetimeTrigger
	{
		public int runs;
		/// <summary>
		/// Counts calls, so the test can check that three frames run RunOnce only once.
		/// </summary>
		public override void RunOnce() => runs++;
	}

	[Fact]
	public void OneTimeTriggerRunsOnce()
	{
		var once = Make("Once").AddComponent<Once>();
		Play(3);
		Assert.Equal(1, once.runs);
	}
}
