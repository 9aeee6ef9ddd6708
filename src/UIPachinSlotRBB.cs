/*
 * Shows a pachislot bonus tally: a total count, big and regular bonus counts for the three highest
 * keys, and round rows cloned from a template into a grid. SetBonusRoundData feeds SetRBBHistory,
 * which fills both parts and snaps the table open. RBBTableSwitch switches between two groups by
 * resizing the middle background and the mask and moving the bottom piece in 25-unit steps.
 * m_IsAnim blocks a new switch until the running animation clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPachinSlotRBB : MonoBehaviour {
    [SerializeField]
    private Text    m_TotalText;
    [SerializeField]
    private Text[]  m_BBText;
    [SerializeField]
    private Text[]  m_RBText;
    [SerializeField]
    private PachinSlotRBB m_RBBBase;
    [SerializeField]
    private Transform   m_Grid;
    [SerializeField]
    private RectTransform   m_BGMid;
    [SerializeField]
    private RectTransform   m_BGBottom;
    [SerializeField]
    private GameObject  m_Group1;
    [SerializeField]
    private GameObject  m_Group2;
    [SerializeField]
    private Image       m_MaskImg;
    [SerializeField]
    private Mask        m_MaskComp;
    [SerializeField]
    private RectTransform   m_MaskRect;

    /// <summary>
    /// Each grid row after the first adds m_Offset units to the closed middle height of 183 and
    /// subtracts them from the closed bottom y of -198.
    /// </summary>
    private float m_EachMove = 25f;
    private float m_MoveTime = 0.01f;
    private float m_MidMax = 441f;
    private float m_MidMin = 183f;
    private float m_BottomMax = -456f;
    private float m_BottomMin = -198f;
    private int m_Offset = 24;
    private float m_MaskMax = 286f;
    private List<PachinSlotRBB> m_ListRBB = new List<PachinSlotRBB>();
    private bool m_IsOpen = true;
    private bool m_IsAnim;
    // Use this for initialization
    void Start () {
        if (GlobalManager.m_ServerResponse != null)
        {
            // Assumes the stored response is a seat verify response; any other type makes the cast
            // throw.
            m_TotalText.text = ((SPACHISLOTDoSeatVerifyResponse)GlobalManager.m_ServerResponse).getUnfull().ToString();
        }
	}
	
    /// <summary>集計表示する
    /// 
    /// </summary>
    /// <param name="ss"></param>
    public void SetBonusRoundData( SPACHISLOTSpinResponse ss )
    {
        if( ss == null ){
            return;
        }
        m_TotalText.text = ss.getUnfullCount().ToString();
        SetRBBHistory( ss.getRbHistory() );
    }

    /// <summary>集計状況を表示
    /// 
    /// </summary>
    /// <param name="rbb"></param>
    public void SetRBBHistory( PACHISLOTRBHistory rbb )
    {
        if( rbb == null ){
            return;
        }
        SetRBBTitle( rbb.getTotalRounds() );
        SetRBBRound( rbb.getLatestRounds() );
        StartCoroutine( ShowOpen( true ) );
    }

    /// <summary>表右のタイトルを書き込む（ビッグ/レギュラーのそれぞれの最新３ゲームを表示する）
    /// 
    /// </summary>
    /// <param name="tr"></param>
    public void SetRBBTitle( Dictionary<long, Dictionary<int, int>> tr )
    {
        if( tr ==  null ){
            return;
        }
        // Sorting descending means keys 5, 9 and 7 fill rows 9, 7 and 5. Fewer keys fill fewer
        // rows, and a missing bonus type keeps that cell's old text.
        List<long> key = new List<long>(tr.Keys);
        key.Sort((long a, long b)=>{ return b.CompareTo(a); });

        for( int i = 0; i < 3; i++){
            if( i >= key.Count ){
                break;
            }
            Dictionary<int, int> count = tr[key[i]];
            
            if( count.ContainsKey( PACHISLOTRBHistory.TYPE_BIG_BONUS ) ){
                m_BBText[i].text = count[PACHISLOTRBHistory.TYPE_BIG_BONUS].ToString();
            }    
            
            if( count.ContainsKey( PACHISLOTRBHistory.TYPE_REGULAR_BONUS ) ){
                m_RBText[i].text = count[PACHISLOTRBHistory.TYPE_REGULAR_BONUS].ToString();
            }    
        }
    }

    /// <summary>表左の各プレイ履歴を表示する
    /// 
    /// </summary>
    /// <param name="latestRounds"></param>
    public void SetRBBRound( List<PACHISLOTRBRound> latestRounds )
    {
        if( latestRounds == null ){
            return;
        }
        // Rows are reused in order and cloned only past the end; rows beyond the new list's length
        // keep their old data.
        for( int i = 0; i < latestRounds.Count; i++){
            if( i < m_ListRBB.Count ){
                m_ListRBB[i].SetRBBData( latestRounds[i] );
            }else{
                CloneRBB( latestRounds[i] );
            }
        }
    }

    /// <summary>表左のクローンを作成する
    /// 
    /// </summary>
    /// <param name="rbb"></param>
    void CloneRBB( PACHISLOTRBRound rbb )
    {
        // The clone is parented to the grid, which raises the childCount that the open and close
        // animations size from.
        PachinSlotRBB prefabCloneClone = Instantiate( m_RBBBase, m_Grid );
        prefabCloneClone.SetRBBData( rbb );
        m_ListRBB.Add( prefabCloneClone );
        prefabCloneClone.gameObject.SetActive( true );
    }

    /// <summary>表示の切り替え（開閉）を行う
    /// 
    /// </summary>
    public void RBBTableSwitch()
    {
        if( m_IsAnim ){
            return;
        }
        // The flag is cleared only at the end of ShowOpen or ShowClose, so switches during an
        // animation are ignored.
        m_IsAnim = true;
        if( m_IsOpen ){
            CloseTable();
        }else{
            OpenTable();
        }
    }

    /// <summary>表右を開く
    /// 
    /// </summary>
    void OpenTable()
    {
        m_IsOpen = true;
        ShowTableGroup( m_IsOpen );
        StartCoroutine( ShowOpen( false ) );
    }

    /// <summary>表を開くアニメーションする
    /// 
    /// </summary>
    /// <param name="direct"></param>
    /// <returns></returns>
    IEnumerator ShowOpen( bool direct )
    {
        yield return Yielders.EndOfFrame;
        // With 4 grid children, f = 3 × 24 = 72, so the middle goal is 255, the bottom goal is
        // -270 and the mask goal is 286 - 441 + 255 = 100. From 183 the middle grows to 208, then
        // 233, and 258 is clamped to 255. With one child or none the loop is skipped.
        int cnt = m_Grid.childCount - 1;
        float f = cnt * m_Offset;
        float goalM = m_MidMin + f;
        float goalB = m_BottomMin - f;
        float goalMask = m_MaskMax - m_MidMax + goalM;
        bool end = false;
        while( f > 0 ){
            Vector2 v = m_BGMid.sizeDelta;
            v.y += m_EachMove;
            
            Vector3 v2 = m_BGBottom.localPosition;
            v2.y -= m_EachMove;
            
            Vector2 vm = m_MaskRect.sizeDelta;
            vm.y += m_EachMove;

            // Direct mode clamps to the goals on the first step, which gives an instant open.
            if( v.y >= goalM || direct ){
                v.y = goalM;
                v2.y = goalB;
                vm.y = goalMask;
                end = true;
            }
            m_BGMid.sizeDelta = v;
            m_BGBottom.localPosition = v2;
            m_MaskRect.sizeDelta = vm;
            if( end ){
                f = 0;
            }
            yield return Yielders.GetWaitForSeconds( m_MoveTime );
        }
        EnableMask( false );
        m_IsAnim = false;
    }

    /// <summary>表右を閉じる
    /// 
    /// </summary>
    void CloseTable()
    {
        m_IsOpen = false;
        EnableMask( true );
        StartCoroutine( ShowClose() );
    }

    /// <summary>表を閉じるアニメーションする
    /// 
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowClose()
    {
        yield return Yielders.EndOfFrame;
        int cnt = m_Grid.childCount - 1;
        // The row count here only decides whether to animate. Shrinking runs until the middle
        // reaches 183, then the bottom is set to -198 and the mask to 0.
        float f = cnt * m_Offset;
        float goalM = m_MidMin;
        float goalB = m_BottomMin;
        bool end = false;
        while( f > 0 ){
            Vector2 v = m_BGMid.sizeDelta;
            v.y -=  m_EachMove;
            
            Vector3 v2 = m_BGBottom.localPosition;
            v2.y += m_EachMove;
            
            Vector2 vm = m_MaskRect.sizeDelta;
            vm.y -=  m_EachMove;
            if( v.y <= goalM ){
                v.y = goalM;
                v2.y = goalB;
                vm.y = 0f;
                end = true;
            }
            m_BGMid.sizeDelta = v;
            m_BGBottom.localPosition = v2;
            m_MaskRect.sizeDelta = vm;
            if( end ){
                f = 0;
            }
            yield return Yielders.GetWaitForSeconds( m_MoveTime );
        }
        // Groups switch only after shrinking: group 1 is shown, group 2 is hidden and the mask is
        // disabled.
        ShowTableGroup( m_IsOpen );
        m_IsAnim = false;
    }

    /// <summary>グループ表示を行う
    /// 
    /// </summary>
    /// <param name="show"></param>
    void ShowTableGroup( bool show )
    {
        // Opening shows group 2 and enables the mask, which ShowOpen disables again once the table
        // has grown.
        m_Group1.SetActive( !show );
        m_Group2.SetActive( show );
        EnableMask( show );
    }

    /// <summary>マスクを有効化する
    /// 
    /// </summary>
    /// <param name="show"></param>
    void EnableMask( bool show )
    {
        m_MaskImg.enabled = show;
        m_MaskComp.enabled = show;
    }
}
