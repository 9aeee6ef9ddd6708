/*
 * Unity ScriptableObject asset storing file name, file version and category arrays.
 */
using UnityEngine;

public class AssetsInfo : ScriptableObject
{

    public string[] fileNames;
    public int[] fileVersions;
    public string[] assetCategoryKeys;
    public string[] assetCategoryValues;
}
