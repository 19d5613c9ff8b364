/*
 * Holds game-wide values as static fields, so any component can read or write them without a
 * reference to an instance; the class has no logic of its own. In the shown files, award and
 * awardMixingItem use awardIsGiven, showAward and canMixAward. sellScript reads selectedTower and
 * adds to Coins, and WinEffect polls winLevel every frame. Because the fields are static, they
 * keep their values across scene loads and change only where some script assigns them, as
 * award.Start does for the award values.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class GameState : MonoBehaviour
{
	public static bool TotalWaveReset;
	public static bool canGiveOrb;
	public static int TotalWave;
	public static int Hearts;
	public static int heroState;
	public static bool HeroIsAlive;
	public static int GhulMeleePower;
	public static int SmartMeleePower;
	public static int EnemyMeleePower;
	public static int BulletPowerTower;
	public static int RocketPowerTower;
	public static int MagicPowerTower;
	public static int LaserPowerTower;
	public static int BulletPowerEnemy;
	/// <summary>
	/// Starts at 50; every other orb value here starts at the type default.
	/// </summary>
	public static int WantedOrbs = 50;
	public static int CurrentloadedLevel;
	public static int CurrentSelectedHero;
	/// <summary>
	/// sellScript adds sellPrice here with checked arithmetic, so a negative price takes coins away
	/// and an overflow throws instead of wrapping.
	/// </summary>
	public static int Coins;
	public static int CastelLife;
	public static int PriceOfTowerA;
	public static int PriceOfTowerB;
	public static int PriceOfTowerC;
	public static int PriceOfTowerD;
	public static string levelKind = "TowerDefend";
	public static string CurrentTowerName = string.Empty;
	public static GameObject ShootTarget;
	public static int WaveEnemy;
	public static float WaveresetTimer;
	public static int WaveCount;
	public static float WavePriud;
	public static float PawnPriud;
	public static int HeroGunPower;
	public static int HeroMeleePower;
	public static float HeroMovementSpeed;
	/// <summary>
	/// Default range and power for each tower type; the pyramid power is a float while the others
	/// are ints.
	/// </summary>
	public static float TowerGunnerRange = 40f;
	public static int TowerGunnerPower = 40;
	public static float TowerRocketRange = 70f;
	public static int TowerRocketPower = 40;
	public static float TowerMagicRange = 70f;
	public static int TowerMagicPower = 40;
	public static float TowerPyramidRange = 75f;
	public static float TowerPyramidPower = 45f;
	public static float GunEnemyNearRange;
	public static float GhulMeleeNearRange;
	public static float GhulMeleeFaarRange;
	public static float GhulTowerFightNearRange;
	public static float GhulTowerFightFaarRange;
	public static float FixSpeed;
	public static float Score;
	public static int HeroLevel;
	public static float ItemMechanic;
	public static float ItemSpeed;
	public static float ItemMadness;
	public static float ItemArmor;
	public static int EnemyA;
	public static int EnemyB;
	public static int EnemyC;
	public static int EnemyD;
	public static int EnemyE;
	public static int EnemyF;
	public static int EnemyG;
	public static int EnemyH;
	public static int EnemyI;
	public static int EnemyJ;
	public static int masterWay;
	/// <summary>
	/// WinEffect shows its renderer exactly while this is true and hides it otherwise.
	/// </summary>
	public static bool winLevel;
	public static int HeroScore;
	public static bool fireIt;
	public static int CurrentTowerLevel;
	public static int CurrentTowerPower;
	public static float CurrentTowerRange;
	public static int CurrentTowerRate;
	public static int CurrentTowerMaxHealth;
	/// <summary>
	/// sellScript acts on this object; Unity's truth test treats both null and a destroyed tower as
	/// no selection.
	/// </summary>
	public static GameObject selectedTower;
	public static bool TowerInfoHide;
	public static float TowerInfotimer;
	public static int Orbs;
	public static float BulletTriggerTime;
	public static float RocketTriggerTime;
	public static float MagicTriggerTime;
	public static float LaserTriggerTime;
	public static bool showAward;
	/// <summary>
	/// award.displayAward counts calls here and clamps the count at 3; 0 means the award has not
	/// yet been raised since the last reset.
	/// </summary>
	public static int awardIsGiven;
	public static GameObject HeroObject;
	public static bool canMixAward;

	public GameState()
	{
	}

	public virtual void Main()
	{
	}
} // class GameState
