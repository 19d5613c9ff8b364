using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scene and GameState are shared statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and the globals as the game loads them.</summary>
public abstract class Scene
{
	static readonly (FieldInfo field, object value)[] start = Array.ConvertAll(
		Array.FindAll(typeof(GameState).GetFields().Concat(typeof(save).GetFields()).Concat(typeof(award).GetFields()).ToArray(), f => f.IsStatic),
		f => (f, f.GetValue(null)));

	protected Scene()
	{
		Engine.Clear();
		foreach (var (field, value) in start)
			field.SetValue(null, value);
		award.inventoryItem = new UnityScript.Lang.Array(new object[] { 0, 0, 0 });
	}

	protected static void Play(int frames, float deltaTime = 0.02f)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame(deltaTime);
	}

	protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>A HUD label with text and texture, as the scripts find them.</summary>
	protected static GameObject Label(string name)
	{
		var o = new GameObject(name);
		o.AddComponent<GUIText>();
		o.AddComponent<GUITexture>();
		return o;
	}

	protected static string Text(string name) => GameObject.Find(name).guiText.text;

	protected static ShowScore Marker(string name) => Label(name).AddComponent<ShowScore>();

	protected static GameObject Hero(float x = 0, float z = 0, float health = 100)
	{
		var hero = Make("Hero", x, 0, z);
		hero.tag = "Hero";
		hero.AddComponent<Damage>().Health = health;
		GameState.HeroObject = hero;
		GameState.HeroIsAlive = true;
		return hero;
	}

}
