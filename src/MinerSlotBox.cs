/*
 * Keeps each box's state index in step with the current group index. On enable, every box left at
 * 1 becomes 2.
 */
using System;
using UnityEngine;

public class MinerSlotBox : Gears<MinerSlotBox.BoxGroup>
{
    [Serializable]
    public class BoxGroup
    {
        public GearsGameObject[] boxs;
    }

    public override void OnChange(BoxGroup t)
    {
        if (base.index == 0) GameObjectUtil.SetGobjActive(gameObject, true);
        for (int i = 0; i < array.Length; i++)
        {
            foreach (var box in array[i].boxs)
            {
                // With index 1, groups 0 and 1 get 0, and group 2 gets 1 unless it is already 2.
                box.index = i > index? box.index == 2? 2:1 : 0;
            }
        }
    }

    private void OnEnable() {
        for (int i = 0; i < array.Length; i++)
        {
            foreach (var box in array[i].boxs)
            {
                box.index = box.index == 1? 2 : box.index;
            }
        }
    }
}
