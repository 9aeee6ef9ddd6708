/*
 * Switches a symbol between its normal and lit objects, either directly through TrunLight or by
 * flashing. ShowFlash starts a coroutine that swaps them every 0.08 seconds while m_IsShowFlash
 * stays set. StopFlash clears the flag, and the coroutine ends on the normal object after its
 * current wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPachinSlotSymbol : MonoBehaviour {
    [SerializeField]
    private GameObject  m_NormalSymbol;
    [SerializeField]
    private GameObject  m_LightSymbol;
    private bool        m_IsShowFlash;
    private bool        m_IsNormal;
    /// <summary>フラッシュを開始する
    /// 
    /// </summary>
    public void ShowFlash()
    {
        m_IsShowFlash = true;
        // Starting from true makes the first toggle show the lit object.
        m_IsNormal = true;
        StartCoroutine( Flash() );
    }

    /// <summary>フラッシュを停止する
    /// 
    /// </summary>
    public void StopFlash()
    {
        m_IsShowFlash = false;
    }

    /// <summary>実際フラッシュを光らせる
    /// 
    /// </summary>
    /// <returns></returns>
    IEnumerator Flash()
    {
        while( m_IsShowFlash ){
            m_IsNormal = !m_IsNormal;
            m_NormalSymbol.SetActive( m_IsNormal );
            m_LightSymbol.SetActive( !m_IsNormal );
            yield return Yielders.GetWaitForSeconds( 0.08f );
        }
        m_IsNormal = true;
        m_NormalSymbol.SetActive( m_IsNormal );
        m_LightSymbol.SetActive( !m_IsNormal );
    }

    /// <summary>ライト
    /// 
    /// </summary>
    /// <param name="light"></param>
    public void TrunLight( bool light )
    {
        m_NormalSymbol.SetActive( !light );
        m_LightSymbol.SetActive( light );
    }
}
