/*
 * Manages 15 pooled symbol images, the children named "0" to "14", which drop into place with
 * DOTween. Start collects them once into the pool. RestAllPostion lays them out on a five-column,
 * three-row grid and sets their sprites. AddGravity then tweens each one down to its row height,
 * staggered by index, and adds dust and sound when a long drop lands.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Ball_SlotMachine;

public class Ball_PhysicalMain : MonoBehaviour
{
    public GameObject physObj;
    public Ball_GameMain main;
    public string LastCollider_tag;
    public AnimationCurve dropAnim;
    List<PrefromObj> PhysObj_pool = new List<PrefromObj>();
    private void Start()
    {
        if (PhysObj_pool.Count == 0)
            for (int a = 0; a < 15; a++)
            {
                GameObject x = base.transform.Find(a.ToString()).gameObject;
                x.transform.SetParent(base.transform);
                x.transform.localPosition = Vector3.zero;
                x.transform.localScale = Vector3.one;
                PhysObj_pool.Add(new PrefromObj() { img = x.GetComponent<Image>(), anim = x.transform.Find("SymbolAnim").GetComponent<Animator>(), index = a , firstShow= false,type= SimpleType.None });
                x.SetActive(false);
            }
    }
    public List<PrefromObj> PhysList
    {
        get
        {
            return PhysObj_pool;
        }
    }
    /// <summary>
    /// Returns a new empty PrefromObj, with null img and anim, when no pooled object has that
    /// index.
    /// </summary>
    public PrefromObj PosGetPrefromObj(int index)
    {
        for (int a = 0; a < PhysObj_pool.Count; a++)
            if (PhysObj_pool[a].index == index)
                return PhysObj_pool[a];
        return new PrefromObj();
    }
    public void RestAllPostion(List<int> data = null)
    {
        for (int a = 0; a < PhysList.Count; a++)
        {
            Sprite x;
            // data needs at least 15 entries; without it each image copies slot child 2-(a%3), the
            // same row flip SetImage uses.
            if (data != null)
                x = main.slotMachine.GetSprtie(data[a]);
            else
                x = main.slotMachine.symbolImages[a / 3][2 - (a % 3)].sprite;
            // Index a maps to column a/3 and row a%3 counted from the bottom: a=4 gives column 1,
            // row 1, placed at (237.6, -181.35).
            PhysList[a].img.rectTransform.anchoredPosition = new Vector3(160 * (a / 3) + 77.6f, ((a % 3) * 127.65f) - 309);
            PhysList[a].img.sprite = x;
            PhysList[a].img.name = a.ToString();
            PhysList[a].img.gameObject.SetActive(true);
            PhysList[a].anim.gameObject.SetActive(false);
        }
    }
    public void AddGravity(float speed)
    {
        for (int a = 0; a < PhysList.Count; a++)
        {
            // Each tween starts a*0.05 s late, so the last of 15 starts 0.7 s after the first.
            // Landing effects are attached only when the drop exceeds 50 units.
            var tween = PhysList[a].img.transform.DOLocalMoveY(GetPos(a), speed).SetEase(dropAnim);
            var x = PhysList[a].img;
            if (Mathf.Abs(GetPos(a) - x.transform.localPosition.y) > 50)
            {
                int index = a;
                var tran = x.transform;
                tween.OnComplete(() =>
                {
                    GameObject EFX = main.Effect_Pool.GetEffect(Ball_EffectPool.EffectType.Dust);
                    EFX.SetActive(true);
                    EFX.transform.SetParent(tran);
                    EFX.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0,-66,0);
                    // Clearing firstShow makes the scatter effect play once per flag.
                    if (PhysList[index].type==SimpleType.地圖 && PhysList[index].firstShow)
                    {
                        PhysList[index].firstShow = false;
                        main.ShowScatterEffect(index,0);
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Scatter);
                    }
                    AudioManager.instance.EffectSound_Play(120010, 0.8f, false, 0);
                });
            }
            tween.SetDelay(a * 0.05f);
            tween.Play();
        }
    }
    /// <summary>
    /// Rows 0, 1 and 2 give local y values of -114, 14 and 142.
    /// </summary>
    float GetPos(int index)
    {
        return (index % 3) * 128 - 114;
    }
    public class PrefromObj
    {
        public Image img;
        public Animator anim;
        public int index;
        public SimpleType type;
        public bool firstShow;
    }
}
