/*
 * Scene tests for building towers from shop buttons and for upgrading or selling a selected tower.
 * Helpers build buttons with textures, prefabs and prices. The tests then drive the pointer, mouse
 * and keys and check coins, textures and what is built or destroyed.
 */
using UnityEngine;
using Xunit;

public class TowerTests : Scene
{
	static Buttons ShopButton(int kind, GameObject spot)
	{
		// The button sits above its base and is its child, so destroying the base also takes the
		// button.
		var o = Make("Button", spot.transform.position.x, 4, spot.transform.position.z);
		o.transform.parent = spot.transform;
		o.AddComponent<Renderer>();
		var button = o.AddComponent<Buttons>();
		button.kind = kind;
		button.building = Engine.Prefab("Tower").transform;
		button.Effect = Engine.Prefab("Effect").transform;
		button.defaultTexture = new Texture();
		button.FirstClickTexture = new Texture();
		return button;
	}

	/// <summary>
	/// The texture shown tells whether the button is greyed out (FirstClickTexture) or buyable
	/// (defaultTexture).
	/// </summary>
	static Texture Shown(Buttons button) => button.renderer.material.GetTexture("_MainTex");

	[Fact]
	public void ShopButtonBuildsTheTowerOnItsBase()
	{
		GameState.PriceOfTowerB = 50;
		GameState.Coins = 40;
		var button = ShopButton(1, Make("Base", 5, 3, 7));
		Engine.Pointer = button.gameObject;
		Engine.MouseButtons.Add(0);
		Play(1);
		// With 40 coins against a price of 50, the click only greys the button and builds nothing.
		Assert.Same(button.FirstClickTexture, Shown(button));
		Assert.NotNull(GameObject.Find("Base"));

		Engine.MouseButtons.Clear();
		GameState.Coins = 60;
		Play(20);
		Assert.Same(button.defaultTexture, Shown(button));
		Assert.Equal(0.2f, button.transform.localScale.x);

		Engine.MouseButtons.Add(0);
		Play(1);
		var tower = GameObject.Find("Tower(Clone)").transform.position;
		// The tower is built at the base's x and z on the ground. 60 - 50 leaves 10 coins.
		Assert.Equal((5f, 0f, 7f), (tower.x, tower.y, tower.z));
		Assert.NotNull(GameObject.Find("Effect(Clone)"));
		Assert.Equal(10, GameState.Coins);
		Assert.Null(GameObject.Find("Base"));
		Assert.False(button);
	}

	[Fact]
	public void EachKindGreysOutBelowItsOwnPrice()
	{
		int[] prices = { GameState.PriceOfTowerA = 10, GameState.PriceOfTowerB = 50, GameState.PriceOfTowerC = 70, GameState.PriceOfTowerD = 90 };
		for (int kind = 0; kind < 4; kind++)
		{
			var button = ShopButton(kind, Make("Base " + kind));
			// One coin below each kind's own price greys its button. The exact price is enough to
			// buy.
			GameState.Coins = prices[kind] - 1;
			Play(1);
			Assert.Same(button.FirstClickTexture, Shown(button));
			GameState.Coins = prices[kind];
			Play(1);
			Assert.Same(button.defaultTexture, Shown(button));
		}
	}

	static sellScript TowerButton(int kind, int price)
	{
		var button = Label("Tower Button " + kind).AddComponent<sellScript>();
		button.kind = kind;
		// The sell price sets the label sign: 30 shows "+30" and -30 shows "-30".
		button.sellPrice = price;
		button.PawnerObject = Engine.Prefab("Pawner");
		button.Sounder = Engine.Prefab("Sound");
		button.UpgradeEffect = Engine.Prefab("Upgrade").transform;
		return button;
	}

	[Fact]
	public void ChosenTowerIsUpgradedAndSold()
	{
		GameState.Coins = 100;
		var coinMarker = Marker("Gui Plus Coin");
		var tower = Make("Tower", 3, 1, 4);
		tower.AddComponent<TowerGUI>();
		var health = tower.AddComponent<Damage>();
		var sell = TowerButton(0, 30);
		var upgrade = TowerButton(1, -30);
		var air = TowerButton(2, 0);
		Engine.KeysDown.Add(KeyCode.L);
		// L with no tower selected does nothing.
		Play(1);
		Assert.False(sell.guiText.enabled);
		Assert.Equal(100, GameState.Coins);

		Engine.Pointer = tower;
		Play(1);
		Assert.Same(tower, GameState.selectedTower);
		Assert.True(sell.guiText.enabled && upgrade.guiTexture.enabled);
		Assert.Equal("+30", sell.guiText.text);
		Assert.Equal("-30", upgrade.guiText.text);

		// U works both upgrade and air attack; the second upgrade adds 50 x level 2.
		Engine.KeysDown.Add(KeyCode.U);
		Play(1);
		Engine.KeysDown.Add(KeyCode.U);
		Play(1);
		Assert.Equal(2, health.upgradeLevel);
		Assert.Equal(250f, health.Health);
		Assert.Equal(250f, health.MaxHealth);
		Assert.Equal(1, health.airAttackLevel);
		// The two presses together cost 60 of the 100 coins.
		Assert.Equal(40, GameState.Coins);
		Assert.True(coinMarker.show);

		Engine.Pointer = sell.gameObject;
		Engine.MouseButtons.Add(0);
		Play(1);
		// Selling adds 30 to 40, giving 70. A pawner spawns at the tower's x and z at height 0.5.
		Assert.Equal(70, GameState.Coins);
		Assert.False(tower);
		var pawner = GameObject.Find("Pawner(Clone)").transform.position;
		Assert.Equal((3f, 0.5f, 4f), (pawner.x, pawner.y, pawner.z));

		// With the tower gone a click does nothing and hides the button.
		Engine.MouseButtons.Clear();
		Play(1);
		Engine.MouseButtons.Add(0);
		Play(1);
		Assert.Equal(70, GameState.Coins);
		Assert.False(sell.guiText.enabled);
	}

	[Fact]
	public void TowerButtonsHideWhenThePointerLeaves()
	{
		var tower = Make("Tower");
		tower.AddComponent<TowerGUI>();
		var sell = TowerButton(0, 30);
		Engine.Pointer = tower;
		Play(10);
		Assert.True(sell.guiTexture.enabled);
		Engine.Pointer = null;
		Play(4);
		// The buttons stay for four frames after the pointer leaves and are hidden by the seventh.
		Assert.True(sell.guiTexture.enabled);
		Play(3);
		Assert.False(sell.guiTexture.enabled);
		Engine.KeysDown.Add(KeyCode.L);
		Play(1);
		// Once hidden, L no longer removes the tower.
		Assert.True(tower);
	}
}
