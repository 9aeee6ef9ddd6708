/*
 * Flies light effects from hit symbols on the reels toward the current stage's character.
 * PlayAnimation starts a coroutine that, for each screen index, places a light from the left or
 * the right pool on that symbol's position, moves it into the animation layer and tweens it over
 * 1.5 s to the elf, elk or snowman transform. The coroutine also plays a sound and pauses 0.1 s
 * between lights. The last side used is kept between calls so that consecutive lights alternate
 * sides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class XmasAnim_AddEnergyLight : MonoBehaviour
{
    public List<GameObject> leftLight;
    public List<GameObject> rightLight;
    public Transform elf_Transform;
    public Transform elk_Transform;
    public Transform snowman_Transform;
    public Transform animationLayer;
    /// <summary>
    /// The two tables map a screen index from 0 to 19 to a reel (index / 4) and a row (index % 4).
    /// For example, index 9 gives reel orderX[9] = 2 and row orderY[9] = 1.
    /// </summary>
    private int[] orderX = { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };
    private int[] orderY = { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };

    /// <summary>
    /// Side used by the previous light (0 left, 1 right); -1 until the first light, so that first
    /// light may take either side.
    /// </summary>
    private int _prvi = -1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayAnimation(List<int> p_screenIndex, XmasFreeGameStage p_stage)
    {
        StartCoroutine(IePlayAnimtion(p_screenIndex, p_stage));
    }

    /// <summary>
    /// Light i uses leftLight[i] or rightLight[i], so each pool needs at least as many entries as
    /// there are screen indices in the list.
    /// </summary>
    IEnumerator IePlayAnimtion(List<int> p_screenIndex, XmasFreeGameStage p_stage)
    {
        for (int i = 0; i < p_screenIndex.Count; i++)
        {
            // Random.Range with int bounds excludes the upper bound, so this yields 0 or 1.
            // Because a draw matching the previous side is redrawn, the side flips on every light,
            // including across calls.
            var _temp = Random.Range(0, 2);
            while (_prvi == _temp)
            {
                _temp = Random.Range(0, 2);
            }

            if (_temp == 0)
            {
                // Parenting the light to the symbol and zeroing its local position puts it exactly
                // on the symbol. Moving it to the animation layer with worldPositionStays true
                // keeps it there on screen while it is drawn in that layer.
                var _targetSymbol = XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]];
                leftLight[i].transform.SetParent(_targetSymbol, true);
                leftLight[i].transform.localPosition = Vector3.zero;
                leftLight[i].transform.SetParent(animationLayer, true);
                leftLight[i].SetActive(true);

                // The tween targets the character transform's localPosition and lasts 1.5 s; stage
                // values other than these three leave the light in place without a tween.
                switch (p_stage)
                {
                    case XmasFreeGameStage.Elf:
                        leftLight[i].transform.DOLocalMove(elf_Transform.localPosition, 1.5f);
                        break;
                    case XmasFreeGameStage.Elk:
                        leftLight[i].transform.DOLocalMove(elk_Transform.localPosition, 1.5f);
                        break;
                    case XmasFreeGameStage.Snowman:
                        leftLight[i].transform.DOLocalMove(snowman_Transform.localPosition, 1.5f);
                        break;
                }
            }
            else if(_temp == 1)
            {
                var _targetSymbol = XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]];
                rightLight[i].transform.SetParent(_targetSymbol, true);
                rightLight[i].transform.localPosition = Vector3.zero;
                rightLight[i].transform.SetParent(animationLayer, true);
                rightLight[i].SetActive(true);

                switch (p_stage)
                {
                    case XmasFreeGameStage.Elf:
                        rightLight[i].transform.DOLocalMove(elf_Transform.localPosition, 1.5f);
                        break;
                    case XmasFreeGameStage.Elk:
                        rightLight[i].transform.DOLocalMove(elk_Transform.localPosition, 1.5f);
                        break;
                    case XmasFreeGameStage.Snowman:
                        rightLight[i].transform.DOLocalMove(snowman_Transform.localPosition, 1.5f);
                        break;
                }
            }
            AudioManager.instance.EffectSound_Play(250016, 0.8f);
            // Stored after both branches so that the next iteration, or the next call, rerolls
            // against this side.
            _prvi = _temp;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
