/*
 * Moves one highlight object to the fixed local position of the pressed crystal, one of five. The
 * highlight starts hidden each time this component is enabled.
 */
using UnityEngine;

public class Magic_CrystalControl : MonoBehaviour
{
    public GameObject LightObj;
    Vector3[] Cry_pos = new Vector3[5]
    {
        new Vector3(-448f, -134f, -290f),
        new Vector3(-237f, -82f, -290f),
        new Vector3(-12f, -68f, -290f),
        new Vector3(219f, -83f, -290f),
        new Vector3(426f, -141f, -290f),
    };
    public void SetPress(int p)
    {
        // Turning the light off and on again re-runs its enable logic before it moves. p must be
        // 0–4.
        LightObj.SetActive(false);
        LightObj.SetActive(true);
        LightObj.transform.localPosition = Cry_pos[p];
    }

    void OnEnable()
	{
        LightObj.SetActive(false);
	}
    void Update()
    {
        
    }
}
