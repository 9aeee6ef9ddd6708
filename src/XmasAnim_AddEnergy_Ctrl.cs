using UnityEngine;

public class XmasAnim_AddEnergy_Ctrl : MonoBehaviour
{
    public GameObject obj;
    public Transform poolLayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CloseObj()
    {
        // Moves the object back under the pool layer before hiding it, so it can be reused.
        obj.transform.SetParent(poolLayer, true);
        obj.SetActive(false);
    }
}
