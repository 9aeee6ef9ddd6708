/*
 * Switches a SkeletonGraphic to the selected SpineData. The data asset, starting animation and
 * loop flag are assigned, the graphic is rebuilt, and its object is toggled off and on.
 */
using System;
using UnityEngine;
using Spine.Unity;

public class GearsSpine : Gears<GearsSpine.SpineData>
{
    [SerializeField]
    private SkeletonGraphic skeletonGraphic;

    public override void OnChange(SpineData t)
    {
        skeletonGraphic.skeletonDataAsset = t.skeletonDataAsset;
        skeletonGraphic.startingAnimation = t.stringAnimation;
        skeletonGraphic.startingLoop = t.loop;
        skeletonGraphic.Initialize(true);
        // The off/on toggle makes Unity run the object's OnDisable and OnEnable after the rebuild.
        skeletonGraphic.gameObject.SetActive(false);
        skeletonGraphic.gameObject.SetActive(true);
    }

    [Serializable]
    public class SpineData
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string stringAnimation;
        public bool loop = true;
    }
}
