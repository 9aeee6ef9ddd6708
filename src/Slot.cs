/*
 * One reel: a column of GearsSprite symbols laid out by a VerticalLayoutGroup. turnPercent slides
 * the column from one symbol step away (at 0) to its rest position (at 1). CreatTurn passes each
 * symbol index one place along the column, puts a given or random index in the first sprite, and
 * resets turnPercent to 0. Tweening turnPercent to 1 after each CreatTurn therefore plays one step
 * of spin.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
    {
        [SerializeField, Range(0, 1)] float TurnPercent;
        [SerializeField] VerticalLayoutGroup VerticalLayoutGroup;
        [SerializeField] RectTransform RectTransform;
        [SerializeField] LayoutElement LayoutElement;

        public float turnPercent
        {
            get => TurnPercent;
            set
            {
                // Unassigned references are looked up on first set; the RectTransform comes from
                // the layout group's own object.
                VerticalLayoutGroup = VerticalLayoutGroup ? VerticalLayoutGroup : GetComponentInChildren<VerticalLayoutGroup>();
                RectTransform = RectTransform ? RectTransform : VerticalLayoutGroup.GetComponent<RectTransform>();
                LayoutElement = LayoutElement ? LayoutElement : GetComponentInChildren<LayoutElement>();
                // The step is one cell plus spacing. Example: minHeight 100, spacing 10 and value
                // 0.25 give y = 110 × 0.75 = 82.5. The same expression stores value in
                // TurnPercent.
                RectTransform.anchoredPosition = new Vector2(RectTransform.anchoredPosition.x, (LayoutElement.minHeight + VerticalLayoutGroup.spacing) * (1 - (TurnPercent = value)));
            }
        }

        GearsSprite[] gearsSprite;
        public void CreatTurn(int symbol = -1)
        {
            // Cached on the first call, so sprites added later are not included.
            if (gearsSprite == null)
            {
                gearsSprite = GetComponentsInChildren<GearsSprite>();
            }
            // Walks backwards so that each index is copied before it is overwritten; element 0 is
            // left for the new symbol.
            for (int i = gearsSprite.Length - 1; i > 0; i--)
                gearsSprite[i].index = gearsSprite[i - 1].index;

            // A negative symbol picks a random index within the first sprite's array.
            gearsSprite [0].index = symbol < 0 ? Random.Range(0, gearsSprite [0].array.Length) : symbol;

            turnPercent = 0;
        }

        public void SetSymbol(int[] symbols)
        {
            // Extra symbols beyond the sprite count are ignored; sprites past the end of symbols
            // keep their index.
            GearsSprite[] sprites = GetComponentsInChildren<GearsSprite>();
            for (int i = 0; i < symbols.Length; i++)
            {
                if (i >= sprites.Length)
                    break;
                sprites[i].index = symbols[i];
            }
        }

        void OnValidate()
        {
            // Reapplies the inspector value so that edits move the column at once.
            turnPercent = TurnPercent;
        }
    }
