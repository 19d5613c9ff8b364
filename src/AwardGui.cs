/*
 * Runs an award panel and its two choice buttons, chosen by mode. In mode 0 the object slides up
 * while GameState.showAward is set and turns on the two ShowScore plus labels near its rest
 * height. Modes 1 and 2 show a texture picked from award.inventoryItem at award.awardStep.
 * Clicking one of them clears showAward and stores 1 or 2 in the inventory slot. Start must run
 * first, because it finds the plus labels that ShowMe uses.
 */
using UnityEngine;
using System;


[Serializable]
public class AwardGui : MonoBehaviour
{
	public int mode;
	public Texture ATexture;
	public Texture BTexture;
	public Texture CTexture;
	public Texture DTexture;
	public Texture ETexture;
	public Texture FTexture;
	private float OpacityMode = 0.4f;
	private float FadeSmooth = 7;
	private GameObject GuiPlusRed;
	private GameObject GuiPlusBlue;

	public virtual void Start()
	{
		OpacityMode = 0.4f;
		FadeSmooth = 7;
		GameState.showAward = false;
		if(mode == 0) 
		{
			Vector3 position = transform.position;
			position.y = -1.5f;
			transform.position = position;
		}
		GuiPlusRed = GameObject.Find("Gui Plus awardRed");
		GuiPlusBlue = GameObject.Find("Gui Plus awardBlue");
	}

	public virtual void Update()
	{
		if(mode == 0) 
		{
			ShowMe();
		}
		else if(mode == 1) 
		{
			fadeMe();
			changeTexture(Convert.ToInt32(award.inventoryItem[award.awardStep]));
		}
		else if(mode == 2) 
		{
			fadeMe();
			// Adding 3 moves mode 2 to the second texture set: item 0 shows B, 1 shows D and 2
			// shows F, where mode 1 shows A, C and E.
			changeTexture(Convert.ToInt32(award.inventoryItem[award.awardStep]) + 3);
		}
	}

	/// <summary>
	/// Indexes 0 to 2 serve mode 1 and 3 to 5 serve mode 2. Indexes 6 to 8 also show FTexture, and
	/// any other index leaves the texture unchanged.
	/// </summary>
	public virtual void changeTexture(int textureIndex)
	{
		if(textureIndex == 0) 
		{
			guiTexture.texture = ATexture;
		}
		else if(textureIndex == 1) 
		{
			guiTexture.texture = CTexture;
		}
		else if(textureIndex == 2) 
		{
			guiTexture.texture = ETexture;
		}
		else if(textureIndex == 3) 
		{
			guiTexture.texture = BTexture;
		}
		else if(textureIndex == 4) 
		{
			guiTexture.texture = DTexture;
		}
		else if(textureIndex == 5) 
		{
			guiTexture.texture = FTexture;
		}
		else if(textureIndex == 6) 
		{
			guiTexture.texture = FTexture;
		}
		else if(textureIndex == 7) 
		{
			guiTexture.texture = FTexture;
		}
		else if(textureIndex == 8) 
		{
			guiTexture.texture = FTexture;
		}
	}

	public virtual void fadeMe()
	{
		Color color = guiTexture.color;
		color.a = OpacityMode;
		guiTexture.color = color;
	}

	public virtual void ShowMe()
	{
		if(GameState.showAward) 
		{
			Vector3 position = transform.position;
			// Each frame closes part of the way to 0.14, so the panel slides up from -1.5 whenever
			// it is shown.
			position.y = Mathf.Lerp(position.y, 0.14f, Time.deltaTime * FadeSmooth);
			transform.position = position;
			// The labels are switched on only inside the band from 0.1 to 0.13, which the lerp
			// toward 0.14 passes through on its way up.
			if(transform.position.y > 0.1f)
				if(transform.position.y < 0.13f)
				{
					GuiPlusRed.GetComponent<ShowScore>().show = true;
					GuiPlusBlue.GetComponent<ShowScore>().show = true;
				}
		}
		else
		{
			Vector3 position = transform.position;
			position.y = -1.5f;
			transform.position = position;
		}
	}

	public virtual void OnMouseOver()
	{
		if(mode == 0)
			return;
		OpacityMode = 0.5f;
		if(Input.GetMouseButton(0))
		{
			GameState.showAward = false;
			// The choice is written one slot behind the step the buttons display.
			if(mode == 1) award.inventoryItem[checked(award.awardStep - 1)] = 1;
			if(mode == 2) award.inventoryItem[checked(award.awardStep - 1)] = 2;
		}
	}

	public virtual void OnMouseExit()
	{
		if(mode == 0)
			return;
		OpacityMode = 0.4f;
	}

	public virtual void Main()
	{
	}
}
