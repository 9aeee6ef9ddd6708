/*
 * Colors the array images as a gauge when the base class reports a change: images before the
 * changed one get light and the rest get normal. For example, a change to the third image lights
 * the first two.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FarmEnergy : Gears<Image> {
    public Color normal;
    public Color light;
    public override void OnChange(Image t)
    {
        var index = new List<Image>(array).IndexOf(t);
        for (int i = 0; i < array.Length; ++i) {
            if (array[i] == null) continue;
            array[i].color = i < index ? light : normal;
        }
    }

    void Start () {
	
	}
	
	void Update () {
	
	}
}
