/*
 * Checks that a coin within two units of the hero is collected. Collection adds a coin, spawns a
 * sound at the coin and a diamond, and flashes the coin marker for about a second.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Scene
{
	[Fact]
	public void HeroPicksUpTheCoinWithinTwoUnits()
	{
		var marker = Marker("Gui Plus Coin");
		Hero();
		var sound = Engine.Prefab("Sound").transform;
		var diamond = Engine.Prefab("Diamond").transform;
		CoinPickup Coin(float x)
		{
			var coin = Make("Coin", x).AddComponent<CoinPickup>();
			coin.Sounder = sound;
			coin.ExplodeDimond = diamond;
			return coin;
		}
		var near = Coin(1.5f);
		var far = Coin(2.5f);
		Play(1);
		Assert.Equal(1, GameState.Coins);
		Assert.False(near);
		Assert.True(far);
		// The sound spawns at the collected coin's x of 1.5.
		Assert.Equal(1.5f, GameObject.Find("Sound(Clone)").transform.position.x);
		Assert.NotNull(GameObject.Find("Diamond(Clone)"));

		// The marker flashes for about a second.
		Play(1);
		Assert.True(marker.show && marker.guiText.enabled);
		Play(50);
		Assert.False(marker.show || marker.guiText.enabled);
	}
}
