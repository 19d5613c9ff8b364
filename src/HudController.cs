/*
 * Runs the level's HUD and the shared game state each frame. Start resets GameState and the saved
 * level scores to their defaults and spawns the selected hero at the origin. Update then refreshes
 * the coin, castle and score texts, sizes the castle and experience bars, spawns random pickups
 * and counts down timed item effects. It loads scene 2 on a win or loss and scene 0 on Escape.
 * ChngsForLevels turns hero score into a hero level that sets gun, melee and fix power. Most of
 * what it reads and writes is in the static GameState, shared with the other scripts.
 */
using UnityEngine;
using System;


[Serializable]
public class HudController : MonoBehaviour
{
	public bool HaveToGoToCastel = true;
	public GameObject heroObject;
	public GameObject heroObjectFox;
	public GameObject coin;
	public GameObject Castel;
	public GameObject CastelBar;
	public GameObject CoinsBack;
	public GameObject ScoreUi;
	public GameObject HScoreUi;
	public GameObject ExpUI;
	public Transform Item;
	public Transform ItemCastelLife;
	public Transform ItemMadness;
	public Transform ItemArmor;
	public Transform ItemSpeed;
	public Transform ItemMechanics;
	public float GiftRandom;
	public float giftTimer;
	public float GiftPriud = 2;
	public int NextLevel = 20;
	public float ExpBar;
	public int NeedTO;
	public int ScoreNeed;
	public int CurrentScore;
	public int Need;
	public int PreviusNeed;
	public int tempScore;

	public virtual void Start()
	{
		ResetRootVariables();
		GameObject heroPrefab = heroObject;
		// A movement speed of 0 is taken as unset and replaced with 3.5.
		if(GameState.HeroMovementSpeed==0)
		GameState.HeroMovementSpeed = 3.5f;
		// Any selection other than 2 uses heroObject.
		if(GameState.CurrentSelectedHero == 1)
		{
			heroPrefab = heroObject;
		}
		else if(GameState.CurrentSelectedHero == 2)
		{
			heroPrefab = heroObjectFox;
		}
		GameState.HeroObject = (GameObject)UnityEngine.Object.Instantiate(heroPrefab, new Vector3(0, 0, 0), Quaternion.identity);
	}

	public virtual void Update()
	{
		GameState.CurrentloadedLevel = Application.loadedLevel;
		ChngsForLevels();
		if(coin)
			coin.guiText.text = string.Empty + GameState.Coins;
		if(Castel)
			Castel.guiText.text = string.Empty + GameState.CastelLife;
		if(ScoreUi)
		{
			ScoreUi.guiText.text = string.Empty + GameState.Score;
		}
		if(HScoreUi)
		{
			HScoreUi.guiText.text = string.Empty + GameState.HeroScore;
		}
		// Integer division: a castle life of 20 gives a bar 2 pixels long, passed to the Rect as a
		// negative width.
		int castleBarWidth = checked(GameState.CastelLife / 10);
		if(CastelBar)
			CastelBar.guiTexture.pixelInset = new Rect(-78, 39, checked(0-castleBarWidth), 12);
		CoinsBack.guiTexture.pixelInset = new Rect(-96, 90, 48, 28);
		// The checks run from the largest threshold down, so the last one that holds wins. For
		// example, 500 coins pass the 100000, 10000 and 1000 checks and end on the -108 rect,
		// while 100000 or more keep the first rect.
		if(GameState.Coins < 100000)
		{
			CoinsBack.guiTexture.pixelInset = new Rect(-136, 90, 89, 28);
		}
		if(GameState.Coins < 10000)
		{
			CoinsBack.guiTexture.pixelInset = new Rect(-129, 90, 71, 28);
		}
		if(GameState.Coins < 1000)
		{
			CoinsBack.guiTexture.pixelInset = new Rect(-108, 90, 57, 28);
		}
		if(GameState.Coins < 100)
		{
			CoinsBack.guiTexture.pixelInset = new Rect(-96, 90, 48, 28);
		}
		if(GameState.Coins < 10)
		{
			CoinsBack.guiTexture.pixelInset = new Rect(-84, 90, 36, 28);
		}
		GetGift();
		WinOrLoose();
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(0);
		}
		MadnessReset();
		ArmorReset();
		SpeedReset();
		MechanicReset();
	}

	public virtual void WinOrLoose()
	{
		// levelKind is set to TowerDefend every frame and becomes HeroDefend only where
		// HaveToGoToCastel is false.
		GameState.levelKind = "TowerDefend";
		if(GameState.CastelLife < 1)
		{
			Application.LoadLevel(2);
		}
		if(GameState.winLevel)
		{
			Application.LoadLevel(2);
		}
		if(!HaveToGoToCastel)
		{
			// In hero levels the game is lost once the hero is dead with no hearts left, and won
			// when collected orbs reach WantedOrbs.
			if(!GameState.HeroIsAlive && GameState.Hearts <= 0)
			{
				Application.LoadLevel(2);
			}
			if(GameState.Orbs >= GameState.WantedOrbs)
			{
				GameState.winLevel = true;
				Application.LoadLevel(2);
			}
			GameState.levelKind = "HeroDefend";
		}
	}

	/// <summary>
	/// Counts the madness effect's remaining time down by frame time and clamps it at 0; the three
	/// resets below do the same for armor, speed and mechanics.
	/// </summary>
	public virtual void MadnessReset()
	{
		if(GameState.ItemMadness > 0)
			GameState.ItemMadness -= Time.deltaTime;
		if(GameState.ItemMadness < 0)
			GameState.ItemMadness = 0;
	}

	public virtual void ArmorReset()
	{
		if(GameState.ItemArmor > 0)
			GameState.ItemArmor -= Time.deltaTime;
		if(GameState.ItemArmor < 0)
			GameState.ItemArmor = 0;
	}

	public virtual void SpeedReset()
	{
		if(GameState.ItemSpeed > 0)
			GameState.ItemSpeed -= Time.deltaTime;
		if(GameState.ItemSpeed < 0)
			GameState.ItemSpeed = 0;
	}

	public virtual void MechanicReset()
	{
		if(GameState.ItemMechanic > 0)
			GameState.ItemMechanic -= Time.deltaTime;
		if(GameState.ItemMechanic < 0)
			GameState.ItemMechanic = 0;
	}

	public virtual void GetGift()
	{
		// Rounding Random.value * 10 gives 0 to 10, and only 0 to 5 spawn anything. Rolls of 4 and
		// 5 turn into 9 below hero levels 2 and 3. A roll is made every frame but used only when
		// giftTimer passes GiftPriud.
		GiftRandom = Mathf.Round(UnityEngine.Random.value * 10);
		if(GiftRandom == 4 && GameState.HeroLevel < 2)
		{
			GiftRandom = 9;
		}
		if(GiftRandom == 5 && GameState.HeroLevel < 3)
		{
			GiftRandom = 9;
		}
		giftTimer += Time.deltaTime;
		if(giftTimer > GiftPriud)
		{
			// Pickups appear at height 7, somewhere between x -15 and 15.
			Vector3 position = new Vector3(UnityEngine.Random.value * 30 - 15, 7, 0);
			if(GiftRandom == 0) 
			{
				UnityEngine.Object.Instantiate(Item, position, Quaternion.identity);
			}
			else if(GiftRandom == 1) 
			{
				UnityEngine.Object.Instantiate(ItemCastelLife, position, Quaternion.identity);
			}
			else if(GiftRandom == 2) 
			{
				UnityEngine.Object.Instantiate(ItemMadness, position, Quaternion.identity);
			}
			else if(GiftRandom == 3) 
			{
				UnityEngine.Object.Instantiate(ItemArmor, position, Quaternion.identity);
			}
			else if(GiftRandom == 4) 
			{
				UnityEngine.Object.Instantiate(ItemSpeed, position, Quaternion.identity);
			}
			else if(GiftRandom == 5) 
			{
				UnityEngine.Object.Instantiate(ItemMechanics, position, Quaternion.identity);
			}
			giftTimer = 0;
		}
	}

	public virtual void ChngsForLevels()
	{
		float maxLevel = 4f;
		// Only score gained while the hero is alive counts toward hero experience; a dead hero
		// drops back to 0, and the score gained meanwhile is passed over.
		if(GameState.HeroIsAlive && GameState.Score > tempScore) 
		{
			// Only the rise since the last frame is added: Score 30 with tempScore 25 adds 5 to
			// HeroScore.
			float gained = GameState.Score - tempScore;
			tempScore = checked((int)GameState.Score);
			GameState.HeroScore = checked((int)(GameState.HeroScore + gained));
		}
		if(!GameState.HeroIsAlive) 
		{
			GameState.HeroScore = 0;
			tempScore = checked((int)GameState.Score);
		}
		// Hero levels by score: under 20 is level 0, 20 to 49 level 1, 50 to 69 level 2, 70 to 199
		// level 3 and 200 or more level 4. PreviusNeed and NextLevel bound the current band.
		if(GameState.HeroScore < 20)
		{
			GameState.HeroLevel = 0;
			PreviusNeed = 0;
			NextLevel = 20;
		}
		if(GameState.HeroScore >= 20 && GameState.HeroScore < 50)
		{
			GameState.HeroLevel = 1;
			PreviusNeed = 20;
			NextLevel = 50;
		}
		if(GameState.HeroScore >= 50 && GameState.HeroScore < 70)
		{
			GameState.HeroLevel = 2;
			PreviusNeed = 50;
			NextLevel = 70;
		}
		if(GameState.HeroScore >= 70 && GameState.HeroScore < 200)
		{
			GameState.HeroLevel = 3;
			PreviusNeed = 70;
			NextLevel = 200;
		}
		if(GameState.HeroScore >= 200)
		{
			GameState.HeroLevel = 4;
			PreviusNeed = 200;
			NextLevel = 2000;
		}
		NeedTO = checked(NextLevel - PreviusNeed);
		CurrentScore = checked(GameState.HeroScore - PreviusNeed);
		// Percent through the current band in integer math: HeroScore 35 is 15 of 30 into level 1,
		// so the bar is 50 pixels wide.
		ExpBar = checked(100 * CurrentScore) / NeedTO;
		ExpUI.guiTexture.pixelInset = new Rect(77, 32, ExpBar, 3);
		// Each hero level adds 1 to gun and melee power and 1.5 to fix speed, so level 4 gives 9,
		// 7 and 11.
		GameState.HeroGunPower = checked(5 + GameState.HeroLevel);
		GameState.HeroMeleePower = checked(3 + GameState.HeroLevel);
		GameState.FixSpeed = 5 + GameState.HeroLevel * 1.5f;
		if(GameState.HeroLevel > maxLevel)
			GameState.HeroLevel = checked((int)maxLevel);
	}

	/// <summary>
	/// Restores the per-level defaults in GameState, including prices, tower powers and trigger
	/// times, wave timing and ranges, and zeroes the saved scores of levels 1 to 5.
	/// </summary>
	public virtual void ResetRootVariables()
	{
		GameState.Hearts				    =    3; 
		GameState.Orbs					=    0;
		GameState.heroState				=    0;
		GameState.HeroIsAlive			=    true;
		GameState.GhulMeleePower 	    =   20;
		GameState.SmartMeleePower		=    5;
		GameState.EnemyMeleePower		=   10;
		GameState.BulletPowerTower		=   10;
		GameState.RocketPowerTower		=   20;
		GameState.MagicPowerTower		=   25;
		GameState.LaserPowerTower		=   30;
		GameState.BulletPowerEnemy		=    4;
		GameState.BulletTriggerTime		=   15;
		GameState.RocketTriggerTime		=   50;
		GameState.MagicTriggerTime		=   20;
		GameState.LaserTriggerTime		=   30;
		GameState.CastelLife				=   20;
		GameState.PriceOfTowerA			=   10;
		GameState.PriceOfTowerB			=   50;
		GameState.PriceOfTowerC			=   70;
		GameState.PriceOfTowerD			=   90;
		GameState.TotalWaveReset			= true;
		GameState.TotalWave				=    0;
		GameState.WaveresetTimer			=    0;
		GameState.WaveCount				=   11;
		GameState.WavePriud				=   25;
		GameState.PawnPriud				=    2;
		GameState.GunEnemyNearRange		=   10;
		GameState.GhulMeleeNearRange		=    2;
		GameState.GhulMeleeFaarRange		=    6;
		GameState.GhulTowerFightNearRange=    3;
		GameState.GhulTowerFightFaarRange=    6;
		GameState.Score	= 0;
		GameState.HeroLevel = 0;
		GameState.ItemMechanic = 0;
		GameState.ItemSpeed = 0;
		GameState.ItemMadness = 0;
		GameState.ItemArmor = 0;
		GameState.winLevel = false;
		GameState.HeroScore = 0;
		save.level1Score = 0;
		save.level2Score = 0;
		save.level3Score = 0;
		save.level4Score = 0;
		save.level5Score = 0;
	}

	public virtual void Main()
	{
		// The GUI objects are looked up by name; HScoreUi uses a path under GuiScores.
		coin = GameObject.Find("GUI Text Coins");
		Castel = GameObject.Find("GUI Castel Text");
		CastelBar = GameObject.Find("Gui Catel Bar");
		CoinsBack = GameObject.Find("Gui Coin back black");
		ScoreUi = GameObject.Find("GUI Text Score");
		HScoreUi = GameObject.Find("/GuiScores/GUITextHScore");
		ExpUI = GameObject.Find("GUI ExpUI");
	}
}
