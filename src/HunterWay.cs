/*
 * Shows one way-win icon from a Way entry of sprites. OnChange copies the icon and background into
 * both their normal and light images and resizes all four to native size. Play sets the index,
 * shows the object and makes it the first sibling so it draws behind its siblings; Stop fires the
 * animator's Idle trigger.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HunterWay : Gears<HunterWay.Way>
{
    [Serializable]
    public class Way {
        public Sprite image;
        public Sprite background;
    }
    public Image image;
    public Image imageLight;
    public Image background;
    public Image backgroundLight;
    public Animator animator;

    public void Play(int idx) {
        index = idx;
        gameObject.SetActive(true);
        gameObject.transform.SetAsFirstSibling();
    }

    public void Stop() {
        animator.SetTrigger("Idle");
    }
    public override void OnChange(Way t) {
        image.sprite = t.image;


        imageLight.sprite = t.image;
        backgroundLight.sprite = t.background;
        background.sprite = t.background;
        image.SetNativeSize();
        imageLight.SetNativeSize();
        backgroundLight.SetNativeSize();
        background.SetNativeSize();
    }

}
