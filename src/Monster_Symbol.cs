/*
 * Reset moves m_Image back under this object and centres it at zero local position.
 */
using UnityEngine;

public class Monster_Symbol : MonoBehaviour //这是轮盘图案所添加的脚本
{
    public GameObject m_Image;

    public void Reset()
    {
        m_Image.transform.SetParent(gameObject.transform);
        m_Image.transform.localPosition = Vector3.zero;
    }
}
