/*
 * Runs a pick-a-box bonus round as a coroutine. The player or auto-play picks buttons one at a
 * time, and each pick takes the next value from a prepared result list. A zero is an empty box. A
 * negative value flies the box to the next multiplier label and sets multiple. A positive value
 * becomes the bonus score, reveals the remaining boxes and ends the round. ItemClick passes clicks
 * in through clickItem, which the coroutine polls and clears.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MagicBonusD : MonoBehaviour {
    /// <summary>
    /// Multiplier labels. Index i shows multiplesList[i], and negative results step through them in
    /// order.
    /// </summary>
    public Text[] multiples;
    /// <summary>
    /// Pickable buttons. Each pick is removed from this list, so it shrinks over a round and
    /// items[0] is always the next auto-play pick.
    /// </summary>
    public List<Button> items;
    public Color unselect;
    public Color select;
    public Color unselectShadow;
    public Color selectShadow;
    /// <summary>
    /// Pending click from ItemClick. Null means none, and play clears it after each pick.
    /// </summary>
    private Button clickItem;
    public int multiple { get; private set; }
    public int itemScore { get; private set; }
    public float selectDelay = 0.5f;

    public void ItemClick(Button item) {
        clickItem = item;
    }

    /// <summary>
    /// Writes the labels as soon as it is called, because this method holds no yield, and the
    /// returned iterator does the rest. multiplesList needs at least multiples.Length entries.
    /// </summary>
    public IEnumerator Play(List<int> multiplesList, List<int> resultList, System.Func<bool> autoPlayGetter, System.Action<int> setBonusScore) {
        for (int i = 0; i < multiples.Length; i++) {
            multiples[i].text = $"X{multiplesList[i]}";
        }

        return play(multiplesList, resultList, autoPlayGetter, setBonusScore);
    }

    private IEnumerator play(List<int> multiplesList, List<int> resultList, System.Func<bool> autoPlayGetter, System.Action<int> setBonusScore) {
        Queue<int> resultQueue = new Queue<int>(resultList);
        int multiplesI = 0;
        bool isEnd = false;
        while (!isEnd) {
            foreach (Button item in items) {
                item.interactable = true;
            }

            // Polled every frame, so it resumes on a click or as soon as auto-play turns on.
            yield return new WaitWhile(() => clickItem == null && !autoPlayGetter());


            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET);


            Button selectItem = autoPlayGetter() ? items[0] : clickItem;
            clickItem = null;
            var flash = selectItem.GetComponentInChildren<MagicFlash>();
            flash.enabled = false;
            flash.image.color = new Color(1, 1, 1, 0.5f);
            foreach (Button item in items) {
                item.interactable = false;
            }

            // Removing the pick keeps it out of later picks and out of the final reveal.
            items.Remove(selectItem);
            yield return DoTweenExtention.Coroutine(selectItem.transform.DOScale(0, 0.5f));
            // The loop ends only on a positive result, so resultList must hold one before the
            // queue runs empty.
            int result = resultQueue.Dequeue();
            yield return new WaitForSeconds(selectDelay);
            if (result == 0) {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_emptybox);
            }

            // Example: with multiplesList {2,3,5} and results {-1,0,-1,40}, the first pick sets
            // multiple to 2, the second is empty, the third sets 3, and the fourth scores 40 and
            // ends the round.
            if (result < 0) {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_whisper01);
                selectItem.transform.localScale = Vector3.one;
                foreach (var image in selectItem.gameObject.GetComponentsInChildren<Image>()) {
                    image.enabled = false;
                }

                selectItem.GetComponentInChildren<Text>().text = "X?";
                selectItem.GetComponentInChildren<Text>().color = Color.green;
                yield return DoTweenExtention.Coroutine(DOTween.To(() => selectItem.image.rectTransform.anchoredPosition.y,
                    y => RectTransformExpansion.SetPositionY(selectItem.image.rectTransform, y),
                    selectItem.image.rectTransform.anchoredPosition.y + 10, 0.5f));

                yield return new WaitForSeconds(0.5f);
                yield return DoTweenExtention.Coroutine(selectItem.transform.DOMove(multiples[multiplesI].transform.position, 1));
                selectItem.gameObject.SetActive(false);


                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_DoubleLight);
                for (int i = 0; i < multiples.Length; i++) {
                    if (i == multiplesI) {
                        multiples[i].DOColor(select, 1);
                        // Uses the label's second Shadow component, so each label needs at least
                        // two.
                        var shadow = multiples[i].GetComponents<Shadow>()[1];
                        DOTween.To(() => shadow.effectColor, c => shadow.effectColor = c, selectShadow, 1);
                        // Two yoyo loops grow the label to 1.2 and back, a 0.4-second pulse.
                        multiples[i].transform.DOScale(1.2f, 0.2f).SetLoops(2, LoopType.Yoyo);
                    } else {
                        multiples[i].DOColor(unselect, 1);
                        var shadow = multiples[i].GetComponents<Shadow>()[1];
                        DOTween.To(() => shadow.effectColor, c => shadow.effectColor = c, unselectShadow, 1);
                    }
                }

                multiple = multiplesList[multiplesI];
                multiplesI++;
            }

            // Shows the value, reports it through setBonusScore and stores it in itemScore before
            // revealing the unpicked boxes.
            if (result > 0) {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Mega_Win);
                selectItem.transform.localScale = Vector3.one;
                foreach (var image in selectItem.gameObject.GetComponentsInChildren<Image>()) {
                    image.enabled = false;
                }

                var text = selectItem.gameObject.GetComponentInChildren<Text>();
                text.text = $"{result}";
                setBonusScore(result);
                text.transform.DOScale(1.5f, 0.5f);
                yield return DoTweenExtention.Coroutine(DOTween.To(() => selectItem.image.rectTransform.anchoredPosition.y,
                    y => RectTransformExpansion.SetPositionY(selectItem.image.rectTransform, y),
                    selectItem.image.rectTransform.anchoredPosition.y + 10, 0.5f));
                itemScore = result;
                yield return new WaitForSeconds(2f);
                foreach (Button item in items) {
                    if (item.GetComponentInChildren<Image>().enabled) {
                        item.interactable = false;
                        // Remaining results go onto the unpicked boxes in list order, and any box
                        // beyond the end of the queue keeps its text.
                        if (resultQueue.Count > 0) {
                            int value = resultQueue.Dequeue();
                            item.GetComponentInChildren<Text>().text = value < 0 ? "X?" : value.ToString();
                            if (value < 0) {
                                item.GetComponentInChildren<Text>().color = Color.green;
                            }
                        }
                    }
                }

                yield return new WaitForSeconds(2f);
                isEnd = true;
            } else {
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
