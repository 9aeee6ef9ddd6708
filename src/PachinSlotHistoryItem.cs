/*
 * Fills one row of a slot history list. The row has a coloured title for the bonus type and a bar
 * of up to ten squares whose count grows with the round number. Init does all the work and may be
 * called again on the same row. The tweener field lasts between calls, so the blink on the tenth
 * square is restarted or paused rather than created again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class PachinSlotHistoryItem : MonoBehaviour
{
    #region Inspector List
    /// <summary>
    /// Caps the square count, and Init reads squareArray[0] to squareArray[9], so the inspector
    /// array needs at least this many entries.
    /// </summary>
    public const int MAX = 10;
    public Text txtTitle;
    public GameObject[] squareArray;
    #endregion
    Tweener tweener;

    public void Init(int type, int round)
    {
        // Type 1 and type 2 set the title text and colour; any other type leaves the title as it
        // was.
        switch (type)
        {
            case 1:
                txtTitle.text = "BB";
                txtTitle.color = Color.red;
                break;
            case 2:
                txtTitle.text = "RB";
                txtTitle.color = Color.yellow;
                break;
        }
        // One square per started hundred rounds, so round 250 gives ceil(2.5) = 3 squares, round 0
        // gives none, and round 1001 gives 11, which is capped to 10.
        int squareNum = (int)Mathf.Ceil(round / 100.0f);
        if (squareNum > MAX)
            squareNum = MAX;
        for (int i = 0; i < MAX; i++)
        {
            GameObject go = squareArray[i];
            // Empty slots in the array are skipped, so an unassigned square neither shows nor
            // hides.
            if (go != null)
            {
                if (i < squareNum)
                {
                    go.SetActive(true);
                    // Index 9 is the tenth square, which is reached only when squareNum is 10,
                    // that is when round is above 900.
                    if (i == 9)
                    {
                        Image img = go.GetComponent<Image>();
                        if (img != null)
                        {
                            Color c = img.color;
                            // Alpha is reset to fully opaque on each pass before the blink is
                            // restarted or paused.
                            c.a = 1;
                            img.color = c;

                            // Round 1000 still fills all ten squares, but only a round above 1000
                            // makes the tenth one blink.
                            if (round > 1000)
                            {
                                if (tweener != null)
                                {
                                    tweener.Restart(true, -1);
                                }
                                else
                                {
                                    // Fades to transparent over half a second and back, looping
                                    // with no end, until a later Init call pauses it.
                                    tweener = img.DOFade(0, 0.5f).SetLoops(-1, LoopType.Yoyo);
                                }

                            }
                            else
                            {
                                if (tweener != null)
                                {
                                    tweener.Pause();
                                }
                            }
                        }
                    }
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
    }
}
