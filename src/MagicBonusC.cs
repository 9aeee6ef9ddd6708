/*
 * Plays a multi-round pick game. Play sizes the visible items for the first round and starts a pot
 * color shift, then play runs the rounds. Each round dequeues one result, waits for OnItemClick or
 * auto-play, animates the picked item into the pot, and shows its value and the other items'
 * values. The running total goes to setBonusScore. After the last round, the pot explodes through
 * Bomb if there is no final selection; otherwise PlayBox lets OnBoxClick pick a chest and reveals
 * the rest. Update blends the pot colors toward the target that Pot_ChangeColor sets.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MagicBonusC : MonoBehaviour
{
    public RectTransform position1;
    public RectTransform position2;
    public Transform itemsIn;

    public Item[] items;
    public Button[] boxs;
    public Text selectScore;//Exhibition of selected options
    public Text[] boxsScore;//Exhibition of treasure chest options

    public CanvasGroup itemsGroup;//options group
    public CanvasGroup boxsGroup;//treasure chest group
    public Color[] colors;

    private Action<int> setScore;

    #region 煉丹爐
    [Header("煉爐元件")]
    public GearsSprite pot;
    public Sprite[] pot_sprite;
    public Image pot_skin;
    public GameObject pot_obj;
    public GameObject pot_pow_obj;
    public GameObject pot_water_obj;
    public MeshRenderer pot_light;
    public ParticleSystem[] Color_Mat;
    /// <summary>
    /// pot_timer is the 0–1 progress of the color blend. Update advances it, and stops the blend
    /// once pot_changing is cleared.
    /// </summary>
    private float pot_timer;
    private Color pot_TargetColor;
    private Color pot_LastColor;
    private bool pot_changing;
    #endregion

    [Serializable]
    public class Item
    {
        public GearsSprite powTop;
        public GearsSprite powDown;
        public Button button;
        public Text score;
        public Image scoreZero;
    }

    public float changeMoveTime = 0.5f;

    /// <summary>
    /// -1 means no pick yet. play resets clickItem after each round, but boxClick is not reset
    /// here.
    /// </summary>
    int clickItem = -1;
    int boxClick = -1;

    public IEnumerator Play(MAGICBonusCData data, Func<bool> autoPlayGetter, Action<int> setBonusScore)
    {
        // A round shows one item per other value plus the picked one. For example, three other
        // moneys means four items. The result list must not be empty.
        SetCount(data.getResultList()[0].getOtherMoneys().Count + 1);
        ChangeColor();
        // Play is not an iterator itself, so SetCount and ChangeColor run at the call, before the
        // returned enumerator starts.
        return play(data, autoPlayGetter, setBonusScore);
    }

    IEnumerator play(MAGICBonusCData data, Func<bool> autoPlayGetter, Action<int> setBonusScore)
    {
        Queue<MAGICBonusCResult> itemScoreQueue = new Queue<MAGICBonusCResult>(data.getResultList());
        Tween[] tweens = new Tween[items.Length];

        int score = 0;
        while (itemScoreQueue.Count > 0)
        {
            // Kills the previous round's bob loops before new ones start, so two tweens never
            // drive the same position.
            foreach (var tween in tweens)
            {
                if (tween != null)
                    tween.Kill();
            }
            for (int i = 0; i < items.Length; i++)
            {
                Item it = items[i];
                // Each item bobs 25 units down and back forever, and each index starts 0.2 s later
                // than the one before. The target is read from the current y when the tween is
                // created.
                tweens[i]
                    = DOTween.To(() => it.powTop.image.rectTransform.anchoredPosition.y, y => it.powTop.image.rectTransform.SetPositionY(y),
                    it.powTop.image.rectTransform.anchoredPosition.y - 25, 1.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.OutCubic).SetDelay(i * 0.2f);
            }
            yield return new WaitWhile(() => clickItem < 0 && !autoPlayGetter.Invoke());
            MAGICBonusCResult itemScore = itemScoreQueue.Dequeue();

            // Auto-play always takes item 0. clickItem is cleared so the next round waits for a
            // fresh click.
            int select = autoPlayGetter.Invoke() ? 0 : clickItem;
            clickItem = -1;

            tweens[select].Kill();
            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET);
            foreach (var button in items)
            {
                button.button.interactable = false;
            }

            Item item = items[select];
            item.button.image.material = null;
            Transform parent = item.powTop.transform.parent;
            Vector2 position = item.powTop.GetComponent<RectTransform>().anchoredPosition;
            // Steps the shared frame index of powTop and powDown to the last frame over 0.4 s, and
            // hides both images when it reaches that frame.
            yield return DOTween.To(() => item.powTop.index, i =>
            {
                item.powTop.index = item.powDown.index = i;
                if (i == item.powTop.array.Length - 1)
                {
                    item.powTop.image.enabled = false;
                    item.powDown.image.enabled = false;
                }
            }, item.powTop.array.Length - 1, 0.4f).Coroutine();

            // The item flies to position1, moves under itemsIn, then flies to position2. Half a
            // second into the second flight, the button fades and the boil sound plays.
            yield return item.powTop.transform.DOMove(position1.position, 1).SetEase(Ease.OutQuart).Coroutine();
            item.powTop.transform.SetParent(itemsIn);
            InvokeAction.InvokeCoroutine(this, () =>
            {
                item.button.image.DOFade(0, 0.5f).SetEase(Ease.Linear);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_boiledherb);
            }, 0.5f);
            yield return item.powTop.transform.DOMove(position2.position, 1).SetEase(Ease.OutQuart).Coroutine();
            ChangeColor();
            yield return new WaitForSeconds(2.5f);

            // A last round with no final selection ends in the explosion, before this round's
            // value is shown or added.
            if (itemScoreQueue.Count == 0 && data.getFinalSelect() == null)
            {
                yield return Bomb();
                yield break;
            }

            // Restores full alpha, because the previous round faded selectScore out.
            Color c = selectScore.color;
            c.a = 1;
            selectScore.color = c;
            selectScore.text = $"+{itemScore.getSelectMoney()}";
            Vector2 pos = selectScore.rectTransform.anchoredPosition;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Money_Fly_2);
            yield return DOTween.To(() => selectScore.rectTransform.anchoredPosition.y, y => selectScore.rectTransform.SetPositionY(y),
                selectScore.rectTransform.anchoredPosition.y + 20, 1).Coroutine();

            // setBonusScore receives the running total, not the round value. Rounds of 100 then 50
            // report 100, then 150.
            score += itemScore.getSelectMoney();
            setBonusScore.Invoke(score);

            yield return new WaitForSeconds(1);
            yield return selectScore.DOFade(0, 1).Coroutine();
            selectScore.rectTransform.anchoredPosition = pos;

            // Values go out in item order, skipping the picked item and any hidden ones. This
            // lines up with SetCount, which shows otherMoneys count + 1 items. A zero fades in
            // scoreZero instead of text.
            Queue<int> otherQueue = new Queue<int>(itemScore.getOtherMoneys());
            foreach (var button in items)
            {
                if (item == button) continue;
                if (!button.powTop.isActiveAndEnabled) continue;

                int other = otherQueue.Dequeue();
                if (other == 0)
                {
                    button.scoreZero.DOFade(1f, 1f);
                }
                else
                {
                    button.score.text = other.ToString();
                }
            }
            yield return new WaitForSeconds(2f);
            selectScore.text = string.Empty;

            itemsGroup.DOFade(0, changeMoveTime);
            yield return itemsGroup.transform.DOMoveX(1, changeMoveTime).Coroutine();

            // When a final selection exists, the last round goes straight to the chests, and the
            // picked item is left under itemsIn.
            if (itemScoreQueue.Count == 0 && data.getFinalSelect() != null)
            {
                yield return PlayBox(data.getFinalSelect(), data.getFinalOtherList(), autoPlayGetter);
                yield break;
            }

            // Puts the picked item back under its original parent and at its original position for
            // the next round.
            item.powTop.transform.SetParent(parent);
            item.powTop.GetComponent<RectTransform>().anchoredPosition = position;

            foreach (var button in items)
            {
                button.button.gameObject.SetActive(false);
                button.button.gameObject.SetActive(true);
                button.button.interactable = false;
                button.button.image.material = null;
                button.score.text = string.Empty;
                button.scoreZero.color = new Color(1, 1, 1, 0);

                button.powDown.index = 0;
                button.powTop.index = 0;
                // These lines target the picked item, not the loop item. They re-show the images
                // that the frame tween hid.
                item.powTop.image.enabled = true;
                item.powDown.image.enabled = true;
            }
            if(itemScoreQueue.Count > 0)
            {
                // Sizes the next round from the result after the current one, which IndexOf
                // locates in the list.
                SetCount(data.getResultList()[data.getResultList().IndexOf(itemScore) + 1].getOtherMoneys().Count + 1);
            }

            itemsGroup.DOFade(1, changeMoveTime);
            yield return itemsGroup.transform.DOMoveX(0, changeMoveTime).Coroutine();

            foreach (var button in items)
            {
                button.button.interactable = true;
            }
        }
    }

    IEnumerator Bomb()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_explosion);
        Pot_ShowBroker();
        yield return new WaitForSeconds(3f);
    }

    IEnumerator PlayBox(MAGICBonusCFinalResult select, List<MAGICBonusCFinalResult> other, Func<bool> autoPlayGetter)
    {
        boxsGroup.gameObject.SetActive(true);
        yield return boxsGroup.DOFade(1, 1).Coroutine();
        // Auto-play opens chest 0, unless a chest was clicked earlier.
        yield return new WaitWhile(() => boxClick < 0 && !autoPlayGetter.Invoke());
        if (boxClick < 0) boxClick = 0;

        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET);
        Button box = boxs[boxClick];
        box.GetComponent<GearsSprite>().index = 1;
        // Multiplier results get an "X " prefix, so a multiple of 3 shows "X 3".
        boxsScore[boxClick].text = (select.isMultiple() ? "X " : string.Empty) + select.getValue().ToString();

        foreach (var button in boxs)
        {
            button.interactable = false;
        }
        box.image.material = null;

        AudioManager.instance.EffectSound_Play(select.isMultiple() ? EffectSound.Play_UI_BONUS_CMoltiply : EffectSound.Play_UI_BONUS_CNormal);
        yield return new WaitForSeconds(0.5f);
        Queue<MAGICBonusCFinalResult> otherQueue = new Queue<MAGICBonusCFinalResult>(other);

        // The remaining chests take the other results in order. other needs at least
        // boxsScore.Length - 1 entries.
        foreach (var box_s in boxsScore)
        {
            if (boxsScore[boxClick] == box_s) continue;

            MAGICBonusCFinalResult moneyFinal = otherQueue.Dequeue();

            box_s.text = (moneyFinal.isMultiple() ? "X " : string.Empty) + moneyFinal.getValue().ToString();
        }

        yield return new WaitForSeconds(1);
    }

    void SetCount(int count)
    {
        for (int i = 0; i < items.Length; i++)
        {
            // Shows the first count items and hides the rest. A count above items.Length shows all
            // of them.
            items[i].powTop.gameObject.SetActive(i < count);
        }
    }

    void ChangeColor()
    {
        // Integer Random.Range excludes the upper bound, so any color can be chosen. colors must
        // not be empty.
        Pot_ChangeColor(colors[UnityEngine.Random.Range(0, colors.Length)]);
    }

    public void OnItemClick(int index)
    {
        clickItem = index;
    }
    public void OnBoxClick(int index)
    {
        boxClick = index;
    }

    #region 煉丹爐的方法
    public void Pot_ChangeColor(Color _color)
    {
        pot_TargetColor = _color;
        // The blend starts from the light's current color, so a change that interrupts another one
        // continues smoothly from there.
        pot_LastColor = pot_light.material.color;
        pot_timer = 0;
        pot_changing = true;
    }

    public void Pot_ShowBroker()
    {
        pot_obj.SetActive(true);

        // Timeline: the pot appears, switches to the broken sprite after 1 s with the powder
        // hidden and the water flattened, and hides after 2 s. Pot_ReSet restores the first sprite
        // and the water's scale and position.
        new InvokeCoroutine(this, 1f, () =>
        {
            pot_skin.sprite = pot_sprite[1];
            pot_pow_obj.SetActive(false);
            pot_water_obj.transform.localScale = new Vector3(100, 30, 1);
            pot_water_obj.transform.localPosition = new Vector3(-411f, -240f, -222f);
        });

        new InvokeCoroutine(this, 2, () =>
        {
            pot_obj.SetActive(false);
        });
    }

    public void Pot_ReSet()
    {
        pot_skin.sprite = pot_sprite[0];
        pot_pow_obj.SetActive(true);
        pot_water_obj.transform.localScale = new Vector3(100, 100, 1);
        pot_water_obj.transform.localPosition = new Vector3(-411, -186, -222f);
    }
    #endregion
    private void Update()
    {
        if (pot_changing)
        {
            // At half speed, a blend takes two seconds. Lerp clamps t, so the last frame lands
            // exactly on the target.
            pot_timer += Time.deltaTime * 0.5f;
            Color aa = Color.Lerp(pot_LastColor, pot_TargetColor, pot_timer);
            pot_light.material.color = aa;
            for (int i = 0; i < Color_Mat.Length; i++)
            {
                ParticleSystem.MainModule PSE = Color_Mat[i].main;
                PSE.startColor = new ParticleSystem.MinMaxGradient(aa);
            }
            if (pot_timer >= 1)
            {
                pot_changing = false;
            }
        }
    }
}
