/*
 * Runs the dig bonus round as a coroutine. It first shows each player's starting money. Then, for
 * every dig step with a nonzero award, it selects the dogs in turn and waits for a hole to be
 * clicked, or takes the next hole itself in autoplay. After the dig it reveals a pooled item and
 * either updates that dog's score or kills the dog. OnClick passes the chosen hole to the
 * coroutine through clickTransform, guarded by btnlock and m_IsInit. At the end, holes that were
 * never dug are filled in order from leftHoles.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DoggyBonusDig : MonoBehaviour
{
	[SerializeField]
	private Text[] scores;
	[SerializeField]
	private DoggySpine[] spines;
	[SerializeField]
	private Transform[] dogPositions;
	[SerializeField]
	private Sprite[] itemSprites;

	private RectTransform clickTransform;

	public float autoplayReat = 1;

	[SerializeField]
	private float dogBackTime = 0.5f;
	public float waitEndOpen = 1;
	public float waitEndOpenShow = 2;

	bool btnlock;

	[System.Serializable]
	public class DoggyDigItemPool:Pool<DoggyDigItem>
	{

	}

	[SerializeField]
	DoggyDigItemPool itemPool;

	[SerializeField]
	GameObject mask;

	public IEnumerator StartGame(DOGGYDigGame digData, bool isAutoPlay)
	{
		if (isAutoPlay)
		{
			mask.SetActive(true);
		}
		var items = GetComponentsInChildren<DoggyDigItem>(false);
		// Autoplay picks holes in the order GetComponentsInChildren returns the active items.
		var autoplayQueue = new Queue<RectTransform>(items.Select(i => (RectTransform)i.transform));
		for (int i = 0; i < digData.playerStartMoney.Count; i++)
		{
			scores[i].text = CoinConversion.ToString(digData.playerStartMoney[i], "N0");
			// Dog IDs are assigned in reverse: player 0 gets 2 and player 1 gets 1.
			spines[i].dogID = 2 - i;
		}
		
		for (int i = 0; i < digData.digProcess.Count; i++)
		{
			var info = digData.digProcess[i];

			// Skipped steps still advance i, so with three spines, step 3 goes to dog 0 even if
			// step 1 was skipped.
			if (info.awardType==0)
			{
				continue;
			}
			var dogID = (i) % spines.Length;
			var spine = spines[dogID];
			
			spine.Select();
			AudioManager.instance.EffectSound_Play(190030, 0.8f);
			// Cleared so the wait below blocks for a new click. Autoplay sets it first, so the
			// wait passes at once.
			clickTransform = null;
			if (isAutoPlay)
			{
				yield return new WaitForSeconds(autoplayReat);
				clickTransform = autoplayQueue.Dequeue();
			}

			// Clicks are accepted only during the wait. After a hole is chosen, the lock is set
			// again so clicks during the dig animation are ignored.
			btnlock = false;

			// Until the first wait is reached, OnClick ignores clicks.
			if (!m_IsInit)
			{
				m_IsInit = true;
			}
			yield return new WaitWhile(() => clickTransform == null);
			btnlock = true;
			var gears = clickTransform.GetComponent<GearsSprite>();
			// The dog is moved onto the chosen hole for the dig and moved back to its own position
			// afterwards.
			spine.transform.SetParent(clickTransform, false);

			AudioManager.instance.EffectSound_Play(190029, 0.8f);

			spine.Dig();
			yield return new WaitForSeconds(1.5f);
			var item = itemPool.Get();
			item.transform.SetParent(clickTransform, false);
			// The sprite is chosen by awardType. Type 2 shows the added money, type 3 shows X2,
			// and type 1 has no text.
			item.item.sprite = itemSprites[info.awardType];
			item.item.SetNativeSize();
			switch (info.awardType)
			{
				case 1:					
					break;
				case 2:
					item.text.text = info.addMoney.ToString("N0");
					break;
				case 3:
					item.text.text = "X2";
					break;
				default:
					break;
			}
			item.item.gameObject.SetActive(true);
			gears.index = 1;
			// Type 1 kills the dog and leaves its score unchanged; every other type shows
			// afterMoney as the new score.
			if (info.awardType!=1)
			{
				AudioManager.instance.EffectSound_Play(190032, 0.8f);
				yield return new WaitForSeconds(dogBackTime);
				spine.Sleep();
				scores[dogID].text = CoinConversion.ToString(info.afterMoney, "N0");
			}
			else
			{
				AudioManager.instance.EffectSound_Play(190031, 0.8f);
				yield return new WaitForSeconds(dogBackTime);
				spine.Die();			
			}
			spine.transform.SetParent(dogPositions[dogID], false);
			yield return new WaitForSeconds(0.5f);
		}

		// Award entries are used in order, one for each hole whose earth index is still 0.
		var temp = new Queue<DOGGYDigAwardInfo>(digData.leftHoles);
		if(digData.leftHoles.Count > 0)
            yield return new WaitForSeconds(waitEndOpen);
		foreach (var hole in items)
		{
			// An index of 0 marks a hole that was not dug.
			if (hole.earth.index == 0)
			{
				var item = itemPool.Get();
				var info = temp.Dequeue();
				item.transform.SetParent(hole.transform, false);
				item.item.sprite = itemSprites[info.awardType];
				item.item.SetNativeSize();
				switch (info.awardType)
				{
					case 1:
						break;
					case 2:
						item.text.text = info.addMoney.ToString("N0");
						break;
					case 3:
						item.text.text = "X2";
						break;
					default:
						break;
				}
				hole.earth.index = 1;
				item.item.gameObject.SetActive(true);
				}
		}
		if (digData.leftHoles.Count > 0)
            yield return new WaitForSeconds(waitEndOpenShow);
    }

    public void OnClick(RectTransform eventClick)
	{
		// The clicked button is disabled, so the same hole cannot be picked twice.
		if (btnlock||!m_IsInit)
		{
			return;
		}
		eventClick.GetComponent<Button>().interactable = false;
		clickTransform = eventClick;         
	}
	bool m_IsInit;
}
