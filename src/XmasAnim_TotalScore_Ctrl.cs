/*
 * Close deactivates the assigned GameObject obj; the Unity callbacks are empty.
 */
using UnityEngine;

public class XmasAnim_TotalScore_Ctrl : MonoBehaviour
{
    public GameObject obj;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Close()
    {
        obj.SetActive(false);
    }
}
