/*
 * Buffers debug messages in memory, one list per LogKind, and echoes them to Debuger and to an
 * optional on-screen Text. It writes them to per-kind text files under persistentDataPath/Logs,
 * and nearly every member does nothing unless GameSetting.Debuglog is on. Instance lazily creates
 * a persistent "DEBUG" GameObject, adds this component and runs init, which finds the scene's
 * Text, deletes old log files and builds the buffers. SaveLog appends one kind's buffer to its
 * file, clears the buffer, then copies the file to a duplicate path registered through
 * SetRollBackDuplicate. Update counts frames and calls SaveALLLog every 1000 frames, and OnDestroy
 * calls it once more.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;


public class DebugLog : MonoBehaviour
{
    // 内部类，枚举

    enum LogKind
    {
        /// <summary>
        /// The public Add methods pass plain ints that must match this order: 0 is Error, 1 is
        /// RollBack, and so on up to 9 for Gene. Size is the count of real kinds and sizes the
        /// buffer list.
        /// </summary>
        none = -1             
        ,Error                  //0錯誤
        ,RollBack               //1:回滚 RollBack
        ,AutoPlay                 //2:自動遊戲
        ,Slot_Sango               //3:
        ,Timeout                //4:Timeout
        ,LoadingUI              //5:大廳UI讀取時間
        ,GameMain               //6:GameMain
        ,RedMoney               //7:紅利遊戲
        ,Halloween              //8:萬聖節遊戲
        ,Gene                   //9:gene遊戲
        ,Size,
    }

    // 私有成员变量

    private UnityEngine.UI.Text m_debugtext = null;
    /// <summary>
    /// Frame counter for the periodic SaveALLLog call in Update, reset to 0 each time it reaches
    /// 1000.
    /// </summary>
    private int durtime = 0;
    /// <summary>
    /// Indexed by (int)LogKind and created only in init when Debuglog is on. The methods that touch
    /// it are gated by the same flag.
    /// </summary>
    private List<List<string>> logs = null;

	private readonly string MAINDIR = "C:/Cash7/";
    private readonly string LogDir = "Logs";
    private readonly string ScrennShotDir = "ScreenShot";
    /// <summary>
    /// Read once when the component is created, so later changes to the Debuglog setting do not
    /// reach an existing instance.
    /// </summary>
    private GameSetting m_GameSetting = UtilityConfig.GetGameSetting();

    // 私有成员变量 

    private Dictionary<LogKind, string> m_savedir = new Dictionary<LogKind, string>();
    /// <summary>
    /// Destination file for each kind's copy, e.g. "&lt;dir&gt;/RollBack.txt" after
    /// SetRollBackDuplicate("&lt;dir&gt;").
    /// </summary>
    private Dictionary<LogKind, string> m_saveduplicate = new Dictionary<LogKind, string>();
    private static DebugLog _instance = null;
    public static DebugLog Instance
    {
        get 
        {
            if (_instance == null)
            {
                GameObject _obj = new GameObject();

                DontDestroyOnLoad(_obj);
                _obj.name = "DEBUG";

                _instance = _obj.AddComponent<DebugLog>();
                // init runs right after AddComponent, so the settings flag and the buffers are
                // ready before the instance is returned.
                _instance.init();
            }

            return _instance; 
        }
    }

	private string m_screenshotpath = string.Empty;
	/// <summary>
	/// Set when the component is created; AddLoadingUI measures elapsed time from this moment.
	/// </summary>
	private DateTime tmpday2 = DateTime.Now;

    //若場景內有物件則使用此物件作為DebugLog的顯示UI
    private void init()
    {
        if (m_debugtext == null) 
        {
            // GameObject.Find only returns active objects, so an inactive "DebugText" in the scene
            // is not picked up. The Text stays hidden until ActiveDebugText(true).
            GameObject _debugObj = GameObject.Find("DebugText");

            if (_debugObj != null)
            {
                m_debugtext = _debugObj.GetComponent<UnityEngine.UI.Text>();
                m_debugtext.gameObject.SetActive(false);
            }
        }

        if (m_GameSetting.Debuglog)
        {
            // Old log files are deleted at startup, so each run starts with empty files. This also
            // fills m_savedir and creates the Logs directory.
            ClearAllFile();

			m_screenshotpath = Application.persistentDataPath + "/";
			m_screenshotpath += ScrennShotDir + "/";

            logs = new List<List<string>>(10);

            for (int i = 0; i < (int)LogKind.Size;i++ )
            {
                logs.Add(new List<string>());
            }
        }
    }
//*************************外部使用
    public void AddScreenShot()
    {
        if (m_GameSetting.Debuglog)
        {
            ScreenShoot(m_screenshotpath);
        }
    }

    public void AddScreenShot(string value)
    {        
        if (m_GameSetting.Debuglog)
        {
            ScreenShoot(value);
        }
    }

    public void AddLog(string msg)
    {
        if(m_GameSetting.Debuglog)
            Debuger.Log(msg);
    }
    public void AddErrorLog(string msg)
    {
        if (m_GameSetting.Debuglog)
            AddError(0, msg);
    }

    public void AddRollBackLog(string msg)
    {
        if(m_GameSetting.Debuglog)
           AddLog(1, msg);        
    }

    public void AddTimeoutLog(string msg)
    {
        if (m_GameSetting.Debuglog)
            AddLogWithoutPrint(4, msg);
    }

    public void SetRollBackDuplicate(string value)
    {
        if (m_GameSetting.Debuglog)
            SetDuplicate(LogKind.RollBack,value);
    }

    public void AddAutoPlay(string msg)
    {
        if(m_GameSetting.Debuglog)
           AddLog(2, msg);        
    }

    public void AddSlot_Sango(string msg)
    {
        if (m_GameSetting.Debuglog)  
            AddLog(3, msg);        
    }

    public void AddGameMain(string msg)
    {
        if (m_GameSetting.Debuglog)
            AddLog(6, msg);
    }

    public void AddRedMoney(string msg)
    {
        if (m_GameSetting.Debuglog)
            AddLog(7, msg);
    }

    public void AddHalloween(string msg)
    {
        if (m_GameSetting.Debuglog)
            AddLog(8, msg);
    }

    public void AddLoadingUI(string msg)
    {
        if (m_GameSetting.Debuglog)
        {
            // Elapsed seconds since the component was created, e.g. 1234.56789 s is appended as
            // "1,234.5679secs" (grouping, up to four decimals).
            TimeSpan ts = System.DateTime.Now.Subtract(tmpday2);
            float t = (float)ts.TotalSeconds;
            msg += "\n" + string.Format("{0:#,0.####}", t) + "secs";
            AddLog(5, msg);
        }
    }

    public void AddGeneLog(string msg)
    {
        if (m_GameSetting.Debuglog)
            AddLog(9, msg);
    }

    public void ActiveDebugText(bool value)
    {
        if (m_GameSetting.Debuglog)
        {
            if (m_debugtext != null)
			{
				m_debugtext.transform.gameObject.SetActive(value);
				m_debugtext.transform.SetAsLastSibling();
			}
        }
    }

//*************************//內部用

    private void AddLog(int index,string msg)
    {
        if (m_GameSetting.Debuglog)
        {
            Debuger.Log(((LogKind)index).ToString() + ":" + msg);
            // The buffered line gets the server time as a prefix; the console and on-screen copies
            // do not.
            logs[index].Add(User.instance.Game2ServerTime.ToString ()+ "   " + msg);
            if (m_debugtext!=null)
            {
                if (m_debugtext.gameObject.activeSelf)
				{
					m_debugtext.transform.SetAsLastSibling();
				}
                // Once the on-screen text exceeds 500 characters it is wiped, and the newest
                // message is then put at the top.
                if (m_debugtext.text.Length > 500)
                    m_debugtext.text = string.Empty;
                m_debugtext.text = msg + "\n" + m_debugtext.text;
            }               
        }
    }

    void AddLogWithoutPrint(int index, string msg)
    {
        if (m_GameSetting.Debuglog)
        {
            logs[index].Add(msg);            
        }
    }

    void AddError(int index, string msg)
    {
        if (m_GameSetting.Debuglog)
        {
            Debuger.LogError(((LogKind)index).ToString() + ":" + msg);
            logs[index].Add(User.instance.Game2ServerTime.ToString()+ "   " + msg);
        }
    }

    void SetDuplicate(LogKind kind, string value)
    {
        if (m_GameSetting.Debuglog)
        {
            if (!Directory.Exists(value))
                Directory.CreateDirectory(value);

            // The duplicate file is named after the kind, e.g. RollBack.txt inside the given
            // directory.
            value = value  + "/"+ kind.ToString() + ".txt";

            if (m_saveduplicate.ContainsKey(kind))
            {
                m_saveduplicate[kind] = value;
            }
            else
            {
                m_saveduplicate.Add(kind, value);
            }
        }
    }

    void OnDestroy()
    {
        if (m_GameSetting.Debuglog)
        {
            SaveALLLog();
        }
    }

    void Update()
    {
        if (m_GameSetting.Debuglog)
        {
            durtime++;
            if (durtime == 1000)
            {
                durtime = 0;
                SaveALLLog();
            }
        }
    }

    string GetFilePath(LogKind kind)
    {
        string path = string.Empty;

        if (m_GameSetting.Debuglog)
        {

            // The path is built once per kind and then served from the cache.
            if (m_savedir.ContainsKey(kind))
            {
                return m_savedir[kind];
            }
            path = Application.persistentDataPath + "/";

            path += LogDir;
            Debuger.Log("GetFilePath:" + path);
            if (!Directory.Exists(path))
            {
                Debuger.Log("GetFilePath: create Dir Start");
                Directory.CreateDirectory(path);
                Debuger.Log("GetFilePath: create Dir End");
            }

            // e.g. "<persistentDataPath>/Logs/Error.txt".
            path = path + "/" + kind.ToString()+ ".txt";

            Debuger.Log("GetFilePath: File Name:" + path);

            m_savedir.Add(kind, path);
        }
        return path;
    }

    void SaveLog(LogKind kind)
    {
        if (m_GameSetting.Debuglog)
        {
            int index = (int)kind;

            // An empty buffer returns early, so the file is neither touched nor duplicated.
            if (logs[index].Count == 0)
            {
                return;
            }

            string path = GetFilePath(kind);

            try
            {
                StreamWriter sw;
                FileInfo t = new FileInfo(path);

                // An existing file is appended to, so buffered lines from successive saves add up
                // in one file.
                if (t.Exists)
                {
                    sw = t.AppendText();
                }
                else
                {
                    sw = t.CreateText();
                }

                foreach (string item in logs[index])
                {
                    sw.WriteLine(item);
                }

                sw.Close();
            }
            catch (System.Exception ex)
            {
                Debuger.LogError("SaveLog faild:" + ex);
            }

            // The buffer is cleared after the try/catch, so it empties whether or not the write
            // succeeded.
            logs[index].Clear();

            // The copy runs after the file has been closed, so the duplicate holds everything
            // written so far.
            CopyDuplicate(kind);
        }
    }

    void ClearAllFile()
    {
        if (m_GameSetting.Debuglog)
        {

            for (int i = 0; i < (int)LogKind.Size; i++)
            {
                string path = GetFilePath((LogKind)i);
                if (File.Exists(path))
                    File.Delete(path);
            }
        }
    }

    void SaveALLLog()
    {
        if (m_GameSetting.Debuglog)
        {
        }
    }
    //螢幕截圖
    void ScreenShoot(string picpath)
    {
        if (m_GameSetting.Debuglog)
        {
            if (!Directory.Exists(picpath))
            {
                Directory.CreateDirectory(picpath);
            }

            // The file name is the server time formatted down to the second, so two captures in
            // the same second share one name.
            picpath = picpath + User.instance.Game2ServerTime.ToString("yyyy年MM月dd日HH時mm分ss秒") + ".png";

            ScreenCapture.CaptureScreenshot(picpath);
        }
    }

    void CopyDuplicate(LogKind kind)
    {
        if (m_GameSetting.Debuglog)
        {
            // Both paths must be known: m_savedir from GetFilePath and m_saveduplicate from
            // SetDuplicate.
            if (!m_savedir.ContainsKey(kind)) return;
            if (!m_saveduplicate.ContainsKey(kind)) return;

            // File.Copy without the overwrite flag throws if the target exists, so any old copy is
            // deleted first.
            if (File.Exists(m_saveduplicate[kind]))
                File.Delete(m_saveduplicate[kind]);

            File.Copy(m_savedir[kind], m_saveduplicate[kind]);
        }
    }
}
;
