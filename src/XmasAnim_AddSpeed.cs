using UnityEngine;

public class XmasAnim_AddSpeed : MonoBehaviour
{
    public GameObject addSpeedDynamicObj;
    public GameObject addSpeedDynamicObj_2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Both speed effect objects are always switched on or off together.
    /// </summary>
    public void SwitchAddSpeedDynamicObj(bool p_switch)
    {
        addSpeedDynamicObj.SetActive(p_switch);
        addSpeedDynamicObj_2.SetActive(p_switch);
    }
}
