/*
 * Serializable placement for a Spine skeleton: data asset, position, scale and animation name.
 */
using UnityEngine;

[System.Serializable]
public struct spinedata
{
    public Spine.Unity.SkeletonDataAsset DataAsset;
    public Vector3 pos;
    public Vector3 scale;
    public string AnimName;
}
