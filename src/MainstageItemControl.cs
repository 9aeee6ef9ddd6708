/*
 * Positions a row of main-stage items right to left from x = 640, in two modes chosen through
 * setIsOpen. Open mode shows item 4, uses 100-wide cells at 0.87 scale and shows the rank note.
 * Closed mode hides item 4, packs only active items into 113-wide cells at full scale and hides
 * the rank note. Both modes then call ReFreshBigItem, which places the big items and sizes the
 * long bar from the count of active items.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainstageItemControl : MonoBehaviour {
    public GridLayoutGroup Group;
    public GameObject[] Items;
    public GameObject[] BigItems;
    public GameObject[] Bars;
    public GameObject m_NoteRank;

    public Image LongBar;

    private bool isOpen = false;


    public bool setIsOpen {
        set {
            isOpen = value;
            OpenNewItem(isOpen);
        }
    }

    public void OpenNewItem(bool isOpen) {
        if(isOpen) {
            Group.cellSize = new Vector2(100f, 80f);
            Items[4].SetActive(true);

            for(int i = 0; i < Items.Length; i++) {
                // Inactive items keep their slot: x = 640 - 50 - 100*i, so i=0 sits at 590 and i=3
                // at 290. Each bar copies its item's active state.
                Items[i].transform.localPosition = new Vector3(640f - Group.cellSize.x / 2f - Group.cellSize.x * i,
                                                                Items[i].transform.localPosition.y,
                                                               Items[i].transform.localPosition.z);
                Items[i].transform.localScale = new Vector3(0.87f, 0.87f, 1f);

                if(i < Bars.Length) {
                    Bars[i].SetActive(Items[i].activeSelf);
                }
            }

            m_NoteRank.SetActive(true);
        } else {
            Group.cellSize = new Vector2(113f, 80f);
            Items[4].SetActive(false);

            int showItemCount = 0;
            for(int i = 0; i < Items.Length; i++) {
                if(!Items[i].activeSelf) {
                    if(i < Bars.Length) {
                        Bars[i].SetActive(false);
                    }
                    continue;
                }

                // showItemCount closes the gaps left by hidden items: x = 640 - 56.5 - 113*n, so
                // the second shown item sits at 470.5.
                Items[i].transform.localPosition = new Vector3(640f - Group.cellSize.x / 2f - Group.cellSize.x * showItemCount,
                                                               Items[i].transform.localPosition.y,
                                                               Items[i].transform.localPosition.z);
                Items[i].transform.localScale = new Vector3(1f, 1f, 1f);

                if(i < Bars.Length) {
                    Bars[i].SetActive(true);
                }

                showItemCount += 1;
            }

            m_NoteRank.SetActive(false);
        }

        ReFreshBigItem();
    }

    public void ReFreshBigItem() {
        int itemCount = 0;
		bool isNewFree = true;
		bool noNoteRank = false;
        // Counts active items other than DailyReward, notes whether RankActivity is active, and
        // treats an inactive DailyReward as isNewFree.
        for(int i = 0; i < Items.Length; i++) {
            if(Items[i].activeSelf && Items[i].name != "DailyReward")
				itemCount += 1;

			if(Items[i].name == "RankActivity" && Items[i].activeSelf)
				noNoteRank = true;

			if(Items[i].name == "DailyReward" && Items[i].activeSelf)
				isNewFree = false;
        }

		if (isNewFree && Bars[4].activeSelf)
			Bars[4].SetActive(false);

		// Adds one slot when neither DailyReward nor RankActivity is active.
		if (isNewFree && !noNoteRank)
			itemCount += 1;

		// bigOffX = (510 - cell*n)/2, where n is itemCount, or itemCount+1 when DailyReward is
		// active; the bar width is 1170 - cell*(itemCount-1 or itemCount). Example, closed with 3
		// counted and DailyReward active: bigOffX = (510-452)/2 = 29 and width = 1170-339 = 831.
		float bigOffX = (30f * 17f - Group.cellSize.x * (isNewFree ? itemCount : itemCount + 1)) / 2f;
		LongBar.rectTransform.sizeDelta = new Vector2((30f * 39f) - Group.cellSize.x * (isNewFree ? itemCount - 1 : itemCount), LongBar.rectTransform.sizeDelta.y);

		// BigItems needs at least two entries, either of which may be unset. Bars needs at least
		// five.
		if(BigItems[0] != null)
			BigItems[0].transform.localPosition = new Vector3(bigOffX, BigItems[0].transform.localPosition.y, BigItems[0].transform.localPosition.z);

		if(BigItems[1] != null)
			BigItems[1].transform.localPosition = new Vector3(bigOffX, BigItems[1].transform.localPosition.y, BigItems[1].transform.localPosition.z);
    }
}
