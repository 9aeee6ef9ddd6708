/*
 * Holds twelve named Halloween lights, each an Image with on and off sprites, and switches one of
 * them by number.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HistoryHalloweenLight : MonoBehaviour {

	[System.Serializable]public class HalloLight
	{
		public Image img;
		public Sprite on;
		public Sprite off;
		/// <summary>
		/// Swaps the sprite only; the Image itself stays enabled either way.
		/// </summary>
		public void LightSet(bool enable)
		{
			if (enable)
			{
				img.sprite = on;
			}
			else
			{
				img.sprite = off;
			}
		}
	}
	public HalloLight Frog;
	public HalloLight Pumpkin;
	public HalloLight Bone;
	public HalloLight RedPotion;
	public HalloLight Pot;
	public HalloLight Ghost;
	public HalloLight CatBlue;
	public HalloLight BatRed;
	public HalloLight Zombie;
	public HalloLight Scarecrow;
	public HalloLight Witch;
	public HalloLight Vampire;

	public Sprite keepseat;
	public Sprite maleplayer;
	public Sprite femaleplayer;
	public Sprite defaulticon;
	public Sprite AFK;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () { 
	}

	/// <summary>
	/// Numbers do not follow the field order: 1 is Frog, 2 Pot, 3 Zombie, 4 Pumpkin, 5 Ghost, and
	/// so on through 12 Vampire. Any other number is ignored.
	/// </summary>
	public void SetLightState(int iLight, bool bEnbale)
	{
		switch (iLight)
		{
			case 1 : Frog.LightSet(bEnbale); break;
			case 2 : Pot.LightSet(bEnbale); break;
			case 3 : Zombie.LightSet(bEnbale); break;
			case 4 : Pumpkin.LightSet(bEnbale); break;
			case 5 : Ghost.LightSet(bEnbale); break;
			case 6 : Scarecrow.LightSet(bEnbale); break;
			case 7 : Bone.LightSet(bEnbale); break;
			case 8 : CatBlue.LightSet(bEnbale); break;
			case 9 : Witch.LightSet(bEnbale); break;
			case 10 : RedPotion.LightSet(bEnbale); break;
			case 11 : BatRed.LightSet(bEnbale); break;
			case 12 : Vampire.LightSet(bEnbale); break;
			default: break;
		}
	}

}
