/*
 * Holds inspector references for one reward grid entry: its texts, image, button object, rebate
 * data, drag child and icon sprites, with no logic.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardGridItem : MonoBehaviour
{
    public Text TitleText;
    public Text ValueText;
    public Text EndTimeText;
    public Image RewardImg;
    public GameObject RewardBtn;
    public GameObject SelfObj;
    public SRebateData RebateData;
    public ScrollRectDragChild ScrollDragChild;
    public List<Sprite> IconList;
}
