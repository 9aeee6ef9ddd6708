/*
 * Each row of an infinite scroll shows two notification sounds: row i holds entries 2i and 2i+1 of
 * a static list that every row shares. Clicking a checkbox plays that sound. If the sound is not
 * already ticked, the click clears the selected flag on every entry and marks this one. It then
 * asks the shared scroll to reload all rows, so each row redraws its ticks from the list flags.
 * The list and the scroll are static, so whichever row calls Init or Start last sets them for all
 * rows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NotifySoundEntry : MonoBehaviour, IInfiniteItem
{
	public int itemIndex { get; set; }

	[System.Serializable]
	public class NotifySound
	{
		public GameObject frame;
		public Text name;
		public GameObject tick;
		public GameObject checkbox;
	}

	public NotifySound Sound1;
	public NotifySound Sound2;
	public static List<SoundDirectory> Soundlist;
	public static InfiniteScroll scroll;

	void Start()
	{
		// The scroll is found three parents up, and each row's Start overwrites this static field.
		scroll = this.transform.parent.parent.parent.GetComponent<InfiniteScroll>();
	}

	void Update ()
	{
	
	}

	public void Init(List<SoundDirectory> list)
	{
		Soundlist = list;
		if (Soundlist == null)
		{
			Debuger.Log("No Data in Soundlist!");
			return;
		}

		// Row count is ceil(Count/2). For example, 5 sounds give 2 + 1 = 3 rows, so a row with
		// itemIndex 3 is hidden.
		if (itemIndex >= Soundlist.Count / 2 + (Soundlist.Count % 2 == 0 ? 0 : 1))
		{
			this.gameObject.SetActive(false);
		}
		Sound1.checkbox.GetComponent<Button>().onClick.RemoveAllListeners();
		Sound1.checkbox.GetComponent<Button>().onClick.AddListener(()=>{checkboxclick(Sound1.checkbox);});
		Sound2.checkbox.GetComponent<Button>().onClick.RemoveAllListeners();
		Sound2.checkbox.GetComponent<Button>().onClick.AddListener(()=>{checkboxclick(Sound2.checkbox);});
	}

	void checkboxclick(GameObject go)
	{
		// A checkbox whose parent's name contains "1" is treated as the left slot; any other name
		// is treated as the right slot.
		if (go.transform.parent.name.Contains("1"))
		{
			PlaySound(itemIndex * 2);
			if (!Sound1.tick.activeSelf)
			{
				Closeallsound();
				Sound1.tick.SetActive(true);
				// Only the list flag and this row's tick change here. Other rows clear their ticks
				// when the reload below redraws them.
				Soundlist[itemIndex * 2].selected = true;
			}
		}
		else
		{
			PlaySound(itemIndex * 2 + 1);
			if (!Sound2.tick.activeSelf)
			{
				Closeallsound();
				Sound2.tick.SetActive(true);
				Soundlist[itemIndex * 2 + 1].selected = true;
			}
		}

		scroll.ReloadAllItemData();
	}

	void PlaySound(int index)
	{
		// Indices 0 to 9 each map to a specific sound; any other index plays the default.
		EffectSound sound = EffectSound.Play_PN_Default;
		switch (index)
		{
			case 0:
				sound = EffectSound.Play_event_newmsg; break;
			case 1:
				sound = EffectSound.Play_PN_01; break;
			case 2:
				sound = EffectSound.Play_PN_02;break;
			case 3:
				sound = EffectSound.Play_PN_03;break;
			case 4:
				sound = EffectSound.Play_PN_04;break;
			case 5:
				sound = EffectSound.Play_PN_05;break;
			case 6:
				sound = EffectSound.Play_PN_06;break;
			case 7:
				sound = EffectSound.Play_event_laugh;break;
			case 8:
				sound = EffectSound.Play_event_gotscorenow;break;
			case 9:
				sound = EffectSound.Play_event_ShowLine;break;
		}
		AudioManager.instance.EffectSound_Play(sound);
	}

	void Closeallsound()
	{
		for (int i = 0; i < Soundlist.Count; i++)
		{
			Soundlist[i].selected = false;
		}
	}

	public void CreateData(int index)
	{
		itemIndex = index;
	}

	public void UpdateData(int index)
	{
		itemIndex = index;
		SetSoundlist (index * 2);
	}

	private void SetSoundlist(int index)
	{
		// Both frames are re-enabled first, because a recycled row may have hidden the right slot
		// for a shorter last row.
		Sound1.frame.SetActive(true);
		Sound2.frame.SetActive(true);
		if (index >= Soundlist.Count)
		{
			this.gameObject.SetActive(false);
			return;
		}
		Sound1.name.text = Soundlist[index].Name;
		Sound1.tick.SetActive(Soundlist[index].selected);
		// With an odd count the last row shows only the left slot. For example, with 5 sounds, row
		// 2 starts at index 4, 4 + 1 = 5 ≥ 5, so Sound2 is hidden.
		if (index + 1 >= Soundlist.Count)
		{
			Sound2.frame.SetActive(false);
			return;
		}
		Sound2.name.text = Soundlist[index + 1].Name;
		Sound2.tick.SetActive(Soundlist[index + 1].selected);
	}
}

/// <summary>
/// A sound's display name and whether it is the chosen one; selected defaults to false.
/// </summary>
public class SoundDirectory
{
	public string Name;
	public bool selected;

	public SoundDirectory(string name, bool select = false)
	{
		Name = name;
		selected = select;
	}
}
