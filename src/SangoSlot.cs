/*
 * Drives a slot machine's reel strips and the scene loading around it. SangoSlot clones one strip
 * per reel and gives each a GUIRoll_Item; that item calls back into OnChange as cells scroll and
 * into OnCenterChange as a strip settles. The stop grids m_stoppiece and m_nowstopitem are indexed
 * [row, reel] and sized 3 by 5. SetData must run before the other SangoSlot members, because Init
 * builds scatters and RestData fills m_nowstopitem. PreloadManager's static entry points write the
 * target scene into GlobalManager and open the Preload scene, whose Start reads those statics,
 * loads the target, and fires SceneTransform's show and hide callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SangoSlot : MonoBehaviour
{
	//滚动设定
	public GUIRoll_Common.RollKind mrollkind = GUIRoll_Common.RollKind.Vertical;
	protected GameObject target;
	public float   RollTime;
	public int     Column;
	public int     Columnsize;
	public int     Row;
	public int     Rowsize;

	private List<GameObject>            m_bonustarget   = new List<GameObject>();
	private GameObject[]                scatters        =null;
	/// <summary>
	/// Result grid for the current spin, indexed [row, reel]; OnChange reads its ids when a strip
	/// stops, and ShowAllMask and ShowScatter read its target and kind flags.
	/// </summary>
	private GUIRoll_Piece[,]            m_stoppiece     =new GUIRoll_Piece[3,5];
	/// <summary>
	/// The cell object currently showing each [row, reel] position; RestData fills it first and
	/// OnChange replaces entries as each strip stops.
	/// </summary>
	private GameObject[,]               m_nowstopitem   =new GameObject[3,5];
	private EventTriggerListener.VoidDelegate m_finishroll;
	private bool                        m_stop_onebyone   = false;
	/// <summary>
	/// Reel that may stop next in one-by-one mode; OnCenterChange moves it forward as each strip
	/// settles.
	/// </summary>
	private int                         m_stop_index      = 0;
	private bool                        m_stop_all        = false;
	private const int                   WHEEL_COUNT       = 5;
	/// <summary>
	/// Count of strips that have settled in the current spin, used to stop the running sound after
	/// the fifth.
	/// </summary>
	private int                         StopCount         = 0;
	//开始停止时间
	private readonly int[]            stopdelaytime    = new int[5]{0,150,150,150,150};
	private DateTime                  stoptime         =DateTime.Now;
	private List<GUIRoll_Control>     m_controls       = null;
	
	public bool IsRolling{
		get
		{
			// True while at least one strip's GUIRoll_Item is in any state other than Stop.
			return !isAllStop();
		}
	}

	public bool IsStopping{
		get
		{        
		    return (m_stop_onebyone || m_stop_all);
		}
	}

	public List<GameObject> BonusTargets{
		get
		{        
		    return m_bonustarget;
		}
	}

    //所谓的设定时间控制
	public void SetData(List<GUIRoll_Control> value)
	{
		// Init builds the strips, so the control list can only be used after it has run.
		Init();
		m_controls = value;
		RestData();
	}

	public void Reset()
	{
		if(scatters == null){
            return;
        }    
        m_stop_onebyone = false;
        m_stop_index = 0;
        m_stop_all = false;
        for(int i = 0;i<scatters.Length;i++){
        	// DOKill(true) completes running tweens before the strip is snapped back to y = 0, so
        	// no tween can move it afterwards.
        	var item    = scatters[i].GetComponent<GUIRoll_Item>();
            //DOTween
            item.transform.DOKill(true);

            var itempos = item.transform.localPosition;
            itempos.y = 0.0f;
			item.transform.localPosition = itempos;

            item.Reset();
        }
	}

//通过动态先备取滚动控制的物体以及初始化图标
	public bool RestData()
	{
		if(scatters == null){
            return false;
        }

        if(m_stop_onebyone){
            return false;
        }

        for(int index = 0; index < scatters.Length; index++)
        {         
        	var item    = scatters[index].GetComponent<GUIRoll_Item>();          
            var anims   = item.gameObject.GetComponentsInChildren<Animator>();
            for(int i = 0;i < anims.Length;i++){
                // Each cell gets a random controller from m_controls, frozen at speed 0 until a
                // later step plays it.
                anims[i].runtimeAnimatorController = m_controls[UnityEngine.Random.Range(0, m_controls.Count)].control;             
                
                anims[i].speed = 0;
                // The first Animator found in the strip is skipped. Later ones fill rows from the
                // top, e.g. anims[1] maps to row 0 and anims[3] to row 2, so a strip holding more
                // than four Animators would go past the 3-row grid.
                if(i != 0)                	
                	m_nowstopitem[i - 1,index] = anims[i].transform.parent.gameObject;
            }
        }

		return true;
	}

	/// <summary>
	/// Puts a saved result grid back on screen without spinning. It relies on m_nowstopitem already
	/// being filled by RestData or an earlier stop.
	/// </summary>
	public void RestStopData(GUIRoll_Piece[,] olddata)
	{
		BonusTargets.Clear();
		Reset();
		m_stoppiece = olddata;
		for(int x=0;x<5;x++)
    	{
    		for(int y=0;y<3;y++)
	        {
			    Animator anim = m_nowstopitem[y,x].gameObject.GetComponentInChildren<Animator>();
	            anim.runtimeAnimatorController = m_controls[olddata[y,x].id].control;
	            anim.speed = 0;
	            m_nowstopitem[y,x].transform.DOSetFadeInit(255);
				m_nowstopitem[y,x].transform.Find("BlackMask").gameObject.SetActive(false);
				// The Rectbase frame is shown only for ids 0 to 3; OnChange uses the same rule.
				m_nowstopitem[y,x].transform.Find("Rectbase").gameObject.SetActive(olddata[y,x].id <= 3);
			}
	            
	    }
	}

	public bool StartRoll()
	{
		if(scatters == null){
            return false;
        }

		if(m_stop_onebyone){
            return false;
        }

        // Clears the settled-strip count so the running sound stops only after all five strips of
        // this spin have settled.
        StopCount = 0;
        for(int i=0;i<scatters.Length;i++)
        {
        	var item = scatters[i].GetComponent<GUIRoll_Item>();
            if(item != null){
                item.ResetSpeed(RollTime);  
                item.StartRoll();
                var anims = item.gameObject.GetComponentsInChildren<Animator>();
                for(int index = 0; index<anims.Length; index++){
                    anims[index].speed = 0;
                }
            }
        }
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_reelrunning_1,false);
		return true;
	}

	/// <summary>
	/// Starts the strips in turn. Each strip's feedback tween calls StartRollOnebyOneEnd, which
	/// starts the next strip's tween and sets the current strip rolling.
	/// </summary>
	public void StartRollOnebyOne(VoidDelegate endspin)
	{
		if(scatters == null){
            return;
        }

        if(m_stop_onebyone){
            return;
        }

        var item = scatters[0].GetComponent<GUIRoll_Item>();
        
        if(item != null)
        {
            m_endspin = endspin;           
            scatters[0].transform.DoMachineFeeback(0.15f,-50,StartRollOnebyOneEnd);          
        }
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_reelrunning_1,false);
	}

	public void StartRollOnebyOneEnd(GameObject go)
	{
		GUIRoll_Item item = go.GetComponent<GUIRoll_Item>();
     	// Chains to the next strip. After the last strip, endspin waits on a handshake with
     	// StartRollOnebyOneCallback: whichever of the two runs second invokes m_endspin, and the
     	// first one only raises the flag.
     	if(item.index + 1 < scatters.Length)
       		scatters[item.index + 1].transform.DoMachineFeeback(0.15f,-50,StartRollOnebyOneEnd);
       	else if(StartRollOnebyOneCallbackCouldExcute && m_endspin != null)
        {
            m_endspin(null);
            m_endspin = null;
            StartRollOnebyOneCallbackCouldExcute = false;
        }
        else if(!StartRollOnebyOneCallbackCouldExcute)
        {
            StartRollOnebyOneCallbackCouldExcute = true;
        }
       	if(item != null){
			item.ResetSpeed(RollTime);
       		item.StartRoll();
            var anims = item.gameObject.GetComponentsInChildren<Animator>();
            for(int i = 0; i<anims.Length; i++){
                anims[i].speed = 0;
            }
       	}
	}

	/// <summary>
	/// The other half of the handshake in StartRollOnebyOneEnd: the first caller sets the flag, and
	/// the second call fires m_endspin once and clears both.
	/// </summary>
	public void StartRollOnebyOneCallback()
	{
        if(!StartRollOnebyOneCallbackCouldExcute)
        {
            StartRollOnebyOneCallbackCouldExcute = true;
        }
        else if(m_endspin != null && StartRollOnebyOneCallbackCouldExcute)
        {
            m_endspin(null);
            m_endspin = null;
            StartRollOnebyOneCallbackCouldExcute = false;
        }
	}
	private VoidDelegate m_endspin;
    private bool StartRollOnebyOneCallbackCouldExcute = false;

	/// <summary>
	/// Requests a staggered stop. OnChange writes the result into each reel in turn, and
	/// OnCenterChange advances m_stop_index, so the call is refused while a staggered stop is
	/// already running.
	/// </summary>
	public bool StopRoll(GUIRoll_Piece[,] value,EventTriggerListener.VoidDelegate finish)
	{
		if(scatters == null){
            return false;
        }

		if(m_stop_onebyone){
            return false;
        }
		
	    m_stoppiece     = value;

	    m_stop_onebyone = true;
        m_stop_index = 0;
		stoptime     = DateTime.Now;
		m_finishroll = finish;
		return true;			
	}

    
	/// <summary>
	/// Stops every reel at once. It is refused when no strip is rolling or a full stop is already
	/// pending, and it takes over a staggered stop that is in progress.
	/// </summary>
	public bool StopRollAll(GUIRoll_Piece[,] value,EventTriggerListener.VoidDelegate finish)
	{
		if(scatters == null || m_stop_all || !IsRolling){
            return false;
        }
        
        if(m_stop_onebyone){
            m_stop_onebyone = false;
        }
		
		m_stoppiece = value;
	    m_stop_all  = true;
		m_finishroll = finish;
		return true;
	}
	
	//获取s位置
	public GameObject GetSlot(int row,int cloumn)
	{
		var item = scatters[cloumn].GetComponent<GUIRoll_Item>();
        for(int i = 0; i<item.Items.Count; i++){
            var data = item.Items[i].GetComponent<GUIRoll_Data>();
            // GUIRoll_Data.index counts from 1, so index 1 is row 0. When no cell in the strip
            // matches the row, null is returned.
            if(data.index - 1 == row)
                return item.Items[i].gameObject;
        }
        return null;
	}

	public Vector3 GetSlotPos(int row,int cloumn)
	{
		var item = scatters[cloumn].GetComponent<GUIRoll_Item>();
        for(int i = 0; i<item.Items.Count; i++){
            var data = item.Items[i].GetComponent<GUIRoll_Data>();
            if(data.index - 1 == row)
                return scatters[cloumn].transform.localPosition + item.Items[i].transform.localPosition;
        }
        return Vector3.zero;
	}

    //显示出 mask 図片，用黑色物体把 爆分图片 给盖住
	public void ShowAllMask(bool isshow)
	{
		m_bonustarget.Clear();

		// When showing, it collects winning cells of kind 0 into m_bonustarget and plays them, and
		// covers every other cell with its BlackMask. When hiding, it removes all masks and
		// freezes every cell.
		for(int y=0;y<3;y++)
    	{
    		for(int x=0;x<5;x++)
	        {
	            var pies    = m_stoppiece[y,x];
	            Animator ani=m_nowstopitem[y,x].gameObject.GetComponentInChildren<Animator>();
	            if(isshow)
	            {	            	
	                if(pies.target && pies.kind == 0)
	                {
	                    // Stores the flat cell number y * 5 + x, e.g. row 1, reel 2 gives 7.
	                    m_nowstopitem[y,x].GetComponent<GUIRoll_Data>().param = y * 5 + x;
	                    m_bonustarget.Add(m_nowstopitem[y,x]);
	                    ani.speed = 1;
	                }
	                else
	                {
	                	var mask = m_nowstopitem[y,x].transform.Find("BlackMask");
	                	mask.gameObject.SetActive(true);
	                }
	            }
	            else
	            {  
		            var mask = m_nowstopitem[y,x].transform.Find("BlackMask");
		            mask.gameObject.SetActive(false);
	                ani.speed = 0;
	            }
	        }
	            
	    }
	}

	//顯示出scatter
	public void ShowScatter(bool isshow)
	{
		for(int x=0;x<5;x++)
    	{
    		for(int y=0;y<3;y++)
	        {
	            GUIRoll_Piece pies = m_stoppiece[y,x];
                Animator  anim=m_nowstopitem[y,x].gameObject.GetComponentInChildren<Animator>();
                if(isshow)
                {
                    // Only winning cells of kind 1 animate; every other cell keeps its current
                    // speed.
                    if(pies.target && pies.kind == 1)
                    {
                        anim.speed = 1;
                    }
                }
                else
                {     
                    anim.speed = 0;
                    anim.PlayInFixedTime(0);
                }
            }
	    }
	}

	//顯示出爆分的圖片
	public void PlayAnim(int row,int cloumn,bool isshow)
	{
        Animator anim=m_nowstopitem[row,cloumn].GetComponentInChildren<Animator>();
		//先播放爆分圖片
        if(isshow)
        {
			//wild
			if(SangoController.Instance.isWildList(row*5+cloumn))
			{
				// Wild cells have their controller replaced by entry 13 of m_controls before they
				// play.
				anim.runtimeAnimatorController = m_controls[13].control;

			}
            anim.speed = 1;
            anim.Play(0);
        }

        //表演完自动还原分数为原图
        else
        { 
            // Hiding restores the controller chosen by the stop id, which undoes any wild swap
            // made when the cell was shown.
            int id=(m_stoppiece[row,cloumn]).id;
            anim.runtimeAnimatorController = m_controls[id].control;
            anim.speed = 0;
            anim.PlayInFixedTime(0);
        }
	}

	public RuntimeAnimatorController GetStopAnicontrol(int row,int cloumn)
	{
		 int id=(m_stoppiece[row,cloumn]).id;
		 return m_controls[id].control;
	}
	public GameObject ActiveStopItem(int row,int cloumn,bool isShow)
	{ 
        m_nowstopitem[row,cloumn].SetActive(isShow);
		return m_nowstopitem[row,cloumn];
	}

	public void Playone(int row,int cloumn)
	{
		 Animator anim=m_nowstopitem[row,cloumn].gameObject.GetComponentInChildren<Animator>();
         anim.speed = 0;
         anim.PlayInFixedTime(0);
	}

    public Vector3 GetTargetsPos(int index,Vector3 offset)
	{
	    Vector3 output = offset;
	    // When the index is at or past the target count, the offset is returned unchanged.
	    if(index < m_bonustarget.Count)
	        output += m_bonustarget[index].transform.localPosition + m_bonustarget[index].transform.parent.localPosition;
		return output;
	}

    public void ResetSpeedTime(float percent)
    {
        for(int i = 0; i < scatters.Length; i++)
        {
            var item = scatters[i].GetComponent<GUIRoll_Item>();
            // Scales the base RollTime, e.g. percent 0.5 with RollTime 2 passes 1 to each strip.
            item.ResetSpeed(RollTime * percent);
        }
    }

	private void Init()
	{
		// The first child is the template strip. The last slot reuses the template, and the other
		// slots hold clones under the same parent.
		target = transform.GetChild(0).gameObject;
		var pos = target.transform.localPosition;

	    if(mrollkind == GUIRoll_Common.RollKind.Vertical){
			// Centers the column of strips on the template using integer math, e.g. Row 5 and
			// Rowsize 100 raises y by 200, so the strips sit at 200, 100, 0, -100 and -200.
			pos.y += (Row - 1) * Rowsize / 2;

	        scatters = new GameObject[Row];
	        int index = 0;

	        for(int i = 0;i<Row;i++){
	            if (index == Row-1)
	            {
	                scatters[index] = target;
	            }
	            else {
	                scatters[index] = Instantiate(target) as GameObject;
	                scatters[index].transform.SetParent(target.transform.parent, false);
	            }
				
				scatters[index].transform.localPosition	= pos;
				scatters[index].transform.localScale    = Vector3.one;
				scatters[index].transform.localRotation = Quaternion.Euler(Vector3.zero);

            var item = scatters[index].AddComponent<GUIRoll_Item>();
            item.index = index;
				item.Init(scatters[index], Columnsize, RollTime, mrollkind, Column, null, OnChange, OnCenterChange);

				pos.y -= Rowsize;
				index++;
			}
        }
        else{
			// Centers the row of strips, e.g. Column 5 and Columnsize 200 gives x of -400, -200,
			// 0, 200 and 400.
			pos.x -= (Column - 1) * Columnsize / 2;

	        scatters = new GameObject[Column];
	        int index = 0;

	        for(int i = 0;i<Column;i++){
	            if (index == Column - 1)
	            {
	                scatters[index] = target;
	            }
	            else {
	                scatters[index] = Instantiate(target) as GameObject;
	                scatters[index].transform.SetParent(target.transform.parent, false);
	            }

				scatters[index].transform.localPosition = pos;
				scatters[index].transform.localScale = Vector3.one;
				scatters[index].transform.localRotation = Quaternion.Euler(Vector3.zero);

				var item = scatters[index].AddComponent<GUIRoll_Item>();
            item.index = index;
				item.Init(scatters[index], Rowsize, RollTime, mrollkind, Row, null, OnChange, OnCenterChange);

				pos.x += Columnsize;
				index++;
        }
	}


	}

	/// <summary>
	/// Runs as a strip scrolls a cell into place. It writes either the stop result or a random
	/// symbol into that cell.
	/// </summary>
	private void OnChange(GameObject go)
	{
        var contents = go.transform.Find("Item");
		var item = go.transform.parent.GetComponent<GUIRoll_Item>();
        if(contents != null){
            var anim = contents.GetComponent<Animator>();
            if(anim != null){
                // A cell takes its result when a full stop is pending, or when this reel is the
                // current one in a staggered stop and its delay since stoptime has passed.
                if(m_stop_all || (m_stop_onebyone && item.index == m_stop_index && (DateTime.Now.Subtract(stoptime)).TotalMilliseconds > stopdelaytime[m_stop_index])){

                    // Cells are filled from the bottom up: with StopCount at 0, 1 and 2 the rows
                    // written are 2, 1 and 0. After three cells the strip is told to stop.
                    var stopid = m_stoppiece[2-item.StopCount,item.index].id;
                    m_nowstopitem[2-item.StopCount,item.index] = go;
                    // An id of -1 keeps whatever controller the cell already has.
                    if(stopid != -1){
                        anim.runtimeAnimatorController = m_controls[stopid].control;  
						
						var rect = contents.parent.transform.Find("Rectbase");
						if(rect != null)
						{
							rect.DOSetFadeInit(255);
							rect.gameObject.SetActive(stopid <= 3);
						}
                    }
                    item.StopCount++;
                    
                    if(item.StopCount == 3){
                        item.StopRoll();
                        item.StopCount = 0;
                        m_stop_index = 0;
                        stoptime = DateTime.Now;
                    }		                
                }
                else{
					int int_pic= UnityEngine.Random.Range(0,m_controls.Count);

                    // During StampFree, random picks 9 to 12 are shifted down by 9, e.g. 11
                    // becomes 2, which also turns the Rectbase frame on.
                    if(SangoController.Instance.StampFree && int_pic >= 9 && int_pic <= 12)
                    {
						int_pic -= 9;
					}
					
					anim.runtimeAnimatorController = m_controls[int_pic].control;

					var rect= contents.parent.transform.Find("Rectbase");
					if(rect != null)
					{
						rect.DOSetFadeInit(255);

						rect.gameObject.SetActive(int_pic <= 3);
					}
            	}
        	}
    	}
	}

	/// <summary>
	/// Runs as a strip settles. Once the strip is in Stop state, it advances the stop order, plays
	/// the landing bounce and sounds, and reports the end when every strip has stopped.
	/// </summary>
	private void OnCenterChange(GameObject go)
	{
		var item = go.transform.parent.GetComponent<GUIRoll_Item>();
	    if(item.GetState == GUIRoll_Common.RollState.Stop){

	        if(m_stop_onebyone){
	            // After the last strip, the staggered stop ends; otherwise the next reel becomes
	            // eligible, and stoptime restarts its delay.
	            if(item.index == scatters.Length - 1)
	            {
	                m_stop_onebyone = false;
	                m_stop_index  = 0;
	            }
	            else
				{
	                m_stop_index  = item.index + 1;
	            }

		        stoptime = DateTime.Now;
	        }
	        else if(m_stop_all)
				m_stop_all    = !isAllStop();
            
            // The landing bounce has two steps: a feedback of 18, then DoMachineFeeback_second
            // adds a small -2 settle.
            item.gameObject.transform.DoMachineFeeback_end(0.15f, 18, DoMachineFeeback_second); 

			StopCount++;//根据已经停止的心棒个数控制SE效果
			if(StopCount == 5)
			{
				AudioManager.instance.EffectSound_Stop(EffectSound.Play_event_reelrunning_1);
				AudioManager.instance.EffectSound_Play(EffectSound.None,false);
				StopCount = 0;
			}
			AudioManager.instance.EffectSound_Play(EffectSound.Play_event_stop, false, 0f);
	        // The finish callback runs each time a strip settles while all strips are stopped; it
	        // is not cleared here.
	        if(m_finishroll != null && isAllStop()){
	            m_finishroll(null);
	        }
	    }
	}
	private void DoMachineFeeback_second(GameObject go)
	{
	    go.transform.DoMachineFeeback(0.15f, -2, null);
	}

	private bool isAllStop()
	{
	    for(int i = 0; i < scatters.Length; i++)
	    {
	        var item = scatters[i].GetComponent<GUIRoll_Item>();
	        if(item != null && item.GetState != GUIRoll_Common.RollState.Stop)
	            return false;
	    }
	    return true;
	}
}

public class GameSceneManager :MonoBehaviour{
	[SerializeField] private Transform m_Parent;
	[SerializeField] private bool      m_Is3D;

	// Use this for initialization
	void Start () {
		// A 2D game is built from m_GameName with the UI object stored by PreloadManager; a 3D
		// game only loads its UI.
		if(!m_Is3D){
			LoadGame();
		}else{
			Load3DGame();
		}
	}

	void LoadGame(){
		GameObject init = GlobalManager.UICenter.LoadUI(GlobalManager.m_GameName, m_Parent);
			
		DoggyUI ui = new DoggyUI();
		ui.initUIGObj(init);
		ui.showUI(PreloadManager.m_GameUIObject);
		// PreloadManager's loading loop waits on m_LoadDone, so the flag is set only when the UI
		// prefab loaded.
		if(init != null){
			PreloadManager.m_LoadDone = true;
		}

		NowGameManager.instance.NowGameName = GlobalManager.m_GameName;
	}

	void Load3DGame()
	{
		GameObject init = GlobalManager.UICenter.LoadUI(GlobalManager.m_GameName, m_Parent);
		if (init != null)
		{
			PreloadManager.m_LoadDone = true;
		}

		//獲取玩家目前正在遊玩的機台名稱
		NowGameManager.instance.NowGameName = GlobalManager.m_GameName;
	}

	void AsyLoadGame(object ob)
	{

	}

	public void LoadSeat(string name)
	{
		// Looks up the seat by name and enters it through its In method.
		LobbyToGameManager lobby = InstanceMaker<LobbyToGameManager>.Instance;
		var seat = lobby.Get(name);
		seat.In();
	}
}

/// <summary>
/// Static state shared across scenes. PreloadManager writes the next scene, game name and preload
/// type, and the loaded scenes read them.
/// </summary>
public class GlobalManager{
	
	public static UICenter              UICenter       = new UICenter();
	public static SceneTransformManager SceneTrans     = new SceneTransformManager();
	public static GameSceneManager      SceneManager   = new GameSceneManager();
	public static string                m_NextScene;
	public static string                m_GameName;
	public static PREFAB_TYPE           m_PreloadState;
	public static PreloadManager        m_PreloadManager;

	public static LobbyManager          m_LobbyManager;
	public static object                m_ServerResponse;

	//spineAnimation
	public static Spine.TrackEntry      m_TrackEntry;
	public static string                m_NowSpineName;
	public static PachinSlotAudioData   m_AudioData;
	public static bool                  m_Is3DPreload = false;
	public static Spine.AnimationState   m_SpineState;
	public static System.Action         m_AddSpineState;
	public static SeatList              m_SeatList;
	public static bool                  m_IsGamePlaying;
	public static int                   m_SpineAnimIdx;
	public static ItemCard3DInterface   itemCard;

	/// <summary>
	/// Stores the current Spine state and then runs the optional m_AddSpineState hook, so the hook
	/// sees the new state.
	/// </summary>
	public static void SetSpineState(Spine.AnimationState state)
	{
		m_SpineState = state;
		if(m_AddSpineState != null)
		{
			m_AddSpineState();
		}
	}
}

public class LobbyManager : MonoBehaviour{

	private MainStageUI m_MainStageUI;
	// Use this for initialization
	void Start () {
		// Registers itself in GlobalManager, and OnDestroy clears the entry again.
		GlobalManager.m_LobbyManager = this;
	}

	public void ShowLobbyUI(GameObject obj)
	{
		if(m_MainStageUI == null)
		{
			m_MainStageUI = UIManager.instance.GetUI<MainStageUI>(true);
		}

		// On a direct return to the lobby, every panel except SeatListUI is shown; otherwise
		// SeatListUI is the only one shown.
		if(m_MainStageUI.m_DirectReturnLobby)
        {
			obj.SetActive(obj.name != "SeatListUI");
        }
        else
        {
			obj.SetActive(obj.name == "SeatListUI");
        }
	}

	void OnDestroy(){
		GlobalManager.m_LobbyManager = null;
	}
}
public partial class PreloadManager :MonoBehaviour{
	[SerializeField] private UnityEngine.UI.Image m_Progress;
	[SerializeField] private UnityEngine.UI.Text  m_ProgressText;
	[HideInInspector]
	public float m_ProgressVal;
	[HideInInspector]
	public static bool  m_LoadDone;
	[HideInInspector]
	public static object m_GameUIObject;

	private MainStageUI m_MainStageUI;
	private bool        m_IsStartLoadBGM;
	private bool        m_IsBGMLoad;
	private bool        m_NeedShowSeat;

	/// <summary>
	/// Routes through the Preload scene to the shared "Game" scene, keeping the UI object for
	/// GameSceneManager to show.
	/// </summary>
	public static void LoadSceneToPrefabGame(string name,object ob){		
		GlobalManager.m_NextScene     = "Game";
		GlobalManager.m_GameName      = name;
		GlobalManager.m_PreloadState  = PREFAB_TYPE.GAME;
		m_LoadDone                    = false; 
		m_GameUIObject                = ob;
	    // Opens the Preload scene; PreloadManager.Start there loads the scene named in
	    // m_NextScene.
	    SceneManager.LoadSceneAsync("Preload");
	}

	/// <summary>
	/// 加载场景
	/// </summary>
	public static void LoadSceneToSceneGame(string name){		
		GlobalManager.m_NextScene     = name;
		// The game scene's GameSceneManager loads and names the game by m_GameName.
		GlobalManager.m_GameName      = name;
		GlobalManager.m_PreloadState  = PREFAB_TYPE.GAME;
		m_LoadDone                    = false; 
	    SceneManager.LoadSceneAsync("Preload");
	}

	public static void LoadSceneToLobby(){
		GlobalManager.m_NextScene     = "Lobby";
		// m_GameName is left as it is; only the next scene and the lobby preload type change.
		GlobalManager.m_PreloadState  = PREFAB_TYPE.LOBBY;
	    SceneManager.LoadSceneAsync("Preload");

		//離開卡機遊戲，更新玩家正在遊玩狀態為初始值
		NowGameManager.instance.ResetNowGame();
	}

	void Start(){
		MainStageUI ui = UIManager.instance.GetUI<MainStageUI>(true);
		if(GlobalManager.m_NextScene == "Lobby")
        {
			if(ui.m_DirectReturnLobby)
			{
				GoToLobby();
			}
            else{
				//請求我的留機資料
				SeatListData.GetMyKeepSeats(delegate(System.Collections.Generic.List<SimpleKeepData> obj) {
					User.instance.seatData.KeepSeatList = obj;

				});

				// The seat list is shown later by LoadScene only when GlobalManager holds no
				// SeatList.
				if (GlobalManager.m_SeatList == null)
				{
					var assignment = UIManager.instance.GetUI<SeatListUI>(true);

					m_NeedShowSeat = true;
				}
			}
				
        }
        GlobalManager.m_PreloadManager = this;
		// Hides or shows SceneTransform objects for the preload type before the new scene is
		// loaded.
		GlobalManager.SceneTrans.BeginSceneLoad(GlobalManager.m_PreloadState);

        m_MainStageUI = UIManager.instance.GetUI<MainStageUI>(true);
        if(GlobalManager.m_NextScene != "Lobby" && m_MainStageUI != null)
            m_MainStageUI.SetLobbyUIVisible(false);

		m_IsStartLoadBGM = false;
		m_IsBGMLoad = false;
		GlobalManager.m_IsGamePlaying = false;
        if(UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
        {
            // Enum.Parse throws when the game name is not an AssetBundleSource member; otherwise
            // loading starts after the bundle resource arrives.
            AssetBundleSource myResource = (AssetBundleSource)System.Enum.Parse(typeof(AssetBundleSource), User.instance.GameName);
            ResourceCenter.instance.LoadABResource(myResource, delegate { StartCoroutine(LoadScene()); });
        }
        else
        {
            StartCoroutine(LoadScene());
        }
	}
	
	IEnumerator LoadScene(){
		AsyncOperation ao = SceneManager.LoadSceneAsync(GlobalManager.m_NextScene);
		// The lobby and a game whose audio is already loaded count as fully loaded; any other game
		// waits for LoadAudio's callback.
		if (GlobalManager.m_NextScene == "Lobby")
		{
			m_ProgressVal = 1f;
			m_LoadDone = true;
		}
		else if (AudioDataControler.Instance.CheckSameSceneAudio(User.instance.GameName))
		{
			m_ProgressVal = 1f;
			m_LoadDone = true;
		}
		else
			LoadAudio();

		// With activation held back, Unity reports progress up to 0.9 and does not switch scenes
		// until allowSceneActivation is set.
		ao.allowSceneActivation = false;
		while(!ao.isDone){
			// The bar weights scene progress at 10% and audio at 90%, e.g. progress 0.9 with no
			// audio gives 0.09, shown as "9%".
			m_Progress.fillAmount = ao.progress * 0.1f + m_ProgressVal * 0.9f;
			m_ProgressText.text = ((int)(m_Progress.fillAmount * 100)) + "%";

			yield return null;
			if(ao.progress >= 0.9f && m_ProgressVal >= 1f){
				m_Progress.fillAmount = 100;
				yield return Yielders.GetWaitForSeconds(0.5f);
                // The loop has no exit of its own; it runs each frame while m_LoadDone is true,
                // allowing activation and ending the scene load once m_IsBGMLoad is set.
                while(m_LoadDone)
                {
                    if(GlobalManager.m_NextScene == "Lobby" && m_MainStageUI != null)
                    {
                        if(!m_IsStartLoadBGM){
                            m_MainStageUI.OnlyShowLobbyUI(true);
                            m_IsStartLoadBGM = true;
							m_IsBGMLoad = true;
							m_ProgressVal = 1.0f;
                        }
                    }
                    else
                    {
						m_IsBGMLoad = true;
                    }
                    
					yield return null;
					if (m_IsBGMLoad)
					{
						ao.allowSceneActivation = true;
						GlobalManager.SceneTrans.EndSceneLoad(GlobalManager.m_PreloadState);
					}
					if (GlobalManager.m_NextScene == "Lobby")
					{
						if (m_NeedShowSeat)
						{
							LobbyToGameNormal loadNormal = (LobbyToGameNormal)ResourceCenter.instance.getResource(User.instance.GameName, string.Empty, "LobbyToGame/");
							UIManager.instance.GetUI<SeatListUI>(true).Show(loadNormal.GetSeatListData(), false);

							if (!AudioManager.instance.IsPlaying("BGM_MGDH_List"))
							{
								AudioManager.instance.BGM_Change(BGM.BGM_MGDH_List, 0.6f, true);
							}
                        }
						else
						{
							AudioManager.instance.BGM_Change(SelectMusicUI.GetBgmBySystemMusic(SystemSettingUI.CurrentBackgroundMusic), 0.4f, true);

						}
					}
					else
						UIManager.instance.GetUI<MainStageUI>(true).ShowRightBarHint();
				}
			}
		}
	}

	/// <summary>
	/// Sets the BGM flag, then detaches itself from m_BGMLoadEnd so it runs once per subscription.
	/// </summary>
	private void BGMLoadEnd()
	{
		m_IsBGMLoad = true;
		AudioManager.instance.m_BGMLoadEnd -= BGMLoadEnd;
	}

	private void LoadAudio()
	{
		// The callback fills the audio share of the progress bar and lets LoadScene finish.
		AudioDataControler.Instance.LoadAudio(User.instance.GameName, delegate {
			m_ProgressVal = 1.0f;
			m_LoadDone = true;
		});
	}

	void OnDestroy(){
		GlobalManager.m_PreloadManager = null;
	}
	
	void SetSeat(){
		
	}
	

}

/// <summary>
/// Marks an object as belonging to a preload type. It hides itself when another type starts loading
/// and may show itself again when loading ends.
/// </summary>
public class SceneTransform : MonoBehaviour{

	public PREFAB_TYPE   m_MyType    = PREFAB_TYPE.NONE;
	public int           m_Weights;
	private bool         m_IsManager = false;

	void Start(){
		GlobalManager.SceneTrans.RegisterBegin(BeginLoad);
		GlobalManager.SceneTrans.RegisterEnd(EndLoad);
	}

	
	void BeginLoad(PREFAB_TYPE e){
		if(e != m_MyType){
			// m_IsManager tells OnDisable that this hide came from a scene change, so the weights
			// stay registered.
			m_IsManager = true;
			gameObject.SetActive(false);
		}
	}
	void EndLoad (PREFAB_TYPE e,int w){
		// Lobby objects go through ShowLobbyUI instead of the weight check.
		if (e == PREFAB_TYPE.LOBBY && m_MyType == e)
        {
            ShowLobbyUI(gameObject);
			return;
		}
		if(e == m_MyType){
			// A weight of 0 always shows; otherwise the object shows when its weight is at least
			// w.
			if(m_Weights >= w || m_Weights == 0){
				gameObject.SetActive(true);
				m_IsManager = true;
			}
		}
	}

	void OnEnable(){
		// Each enable adds this object's weight for its type, and OnDisable removes it unless the
		// disable came from BeginLoad.
		GlobalManager.SceneTrans.AddSceneWeights((int)m_MyType,m_Weights);
	}

	void OnDisable(){
		if(m_IsManager){
			m_IsManager = false;
		}else{
			GlobalManager.SceneTrans.DelSceneWeights((int)m_MyType,m_Weights);
		}
	}

	void OnDestroy(){
		GlobalManager.SceneTrans.RemoveBegin(BeginLoad);
		GlobalManager.SceneTrans.RemoveEnd(EndLoad);
	}

    void ShowLobbyUI(GameObject obj)
    {
		MainStageUI ui = UIManager.instance.GetUI<MainStageUI>(true);
		if(ui.m_DirectReturnLobby)
        {
			// The deposit ads panel stays hidden when the player chose not to be asked again.
			if(obj.name == "ActiveDepositAdsUI" && LoginConfig.IsActiveDepositAdsDontAsk)
			{
				obj.SetActive(false);
			}
			else
			{
				obj.SetActive(obj.name != "SeatListUI");
			}
        }
        else
        {
			// Outside a direct return, LobbyUI is handed to MainStageUI, and only SeatListUI is
			// shown among the other panels.
			if(obj.name == "LobbyUI")
			{
				UIManager.instance.GetUI<MainStageUI>(true).OnlyShowLobbyUI(false);
			}else
			{
				obj.SetActive(obj.name == "SeatListUI");
			}
        }
    }

}
