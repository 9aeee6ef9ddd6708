using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class BinDataController
{
    #region 屬性
    private static BinDataController m_instance;
    private string FTPpath = string.Empty;
    private int fileNum;
    private string SavePath = Application.persistentDataPath + "/AssetBundle/binData/";
    private string Temp_SavePath = Application.streamingAssetsPath + "/AssetBundle/binData/";
    public bool IsDownLoadRead;
    private PlatformSwitch pl;
    private ResourceCenter rc;
    private int Times_BinMD5;
    private int Times_BinFile;
    private int Times_ReDownLoadBinFile;
    Dictionary<string, string> ftp_dir = new Dictionary<string, string>();
    List<string> DownLoadList = new List<string>();
    #endregion

    #region 實例化
    public static BinDataController Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BinDataController();
                m_instance.init();
            }
            return m_instance;
        }
        set
        {
            m_instance = value;
        }
    }
    void init()
    {
        IsDownLoadRead = false;
    }
    #endregion

    #region 讀取BinFile 入口
    public void LoadData()
    {
#if !PVE_Release
        if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
        {
            IsDownLoadRead = true;
            return;
        }
#endif
        setDownLoadInfo();
        string path = FTPpath + "BinMD5" + "?p=" + DateTime.Now.ToFileTimeUtc();
        pl = PlatformSwitch.instance;
        pl.StartCoroutine(DownloadBinMD5(path));
    }
    #endregion

    #region 下載前設置
    private void setDownLoadInfo()
    {
        if (!Directory.Exists(SavePath))
        {
            Directory.CreateDirectory(SavePath);
        }
#if !PVE_Release
        FTPpath = UtilityConfig.getAssetBundleLink(false) + "binData/";
#endif
    }
    #endregion

    #region 載入bin md5 版本號
    IEnumerator DownloadBinMD5(string path)
    {
        WWW www = new WWW(path);

        while (!www.isDone)
            yield return www;

        try
        {
            if (www.error != null)
            {
                Debuger.LogError(string.Format("Load BinMD5 error. path = {0}, error = {1}", www.url, www.error));
                ReloadMD5();
            }
            else if (string.IsNullOrEmpty(www.text))
            {
                Debuger.LogError(www.url + "BinMD5沒有內容");
                ReloadMD5();
            }
            else
            {
                StreamReader file = null;
                byte[] md5b = Encoding.UTF8.GetBytes(www.text);
                MemoryStream stream = new MemoryStream(md5b);
                file = new StreamReader(stream);
                while (file.EndOfStream != true)
                {
                    string[] content = file.ReadLine().Split(char.Parse("_"));
                    if (content.Length < 2)
                        continue;
                    ftp_dir[content[0]] = content[1];
                }
                file.Close();
                comparitem();
                fileNum = 0;
                startDownLoadBin();
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
            Debuger.LogError(string.Format("Load BinMD5 error. path = {0}, error = {1}", www.url, www.error));
        }
    }

    private void ReloadMD5()
    {
        if (Times_BinMD5 > 3)
        {
            Times_BinMD5 = 0;
            Debuger.LogError("Can't load BinMD5");
            IsDownLoadRead = true;
            return;
        }
        else
        {
            string path = FTPpath + "BinMD5" + "?p=" + DateTime.Now.ToFileTimeUtc();
            pl.StartCoroutine(DownloadBinMD5(path));
            Times_BinMD5++;
        }
    }
    #endregion

    #region 比較md5 來判斷是否需要下載新檔
    private void comparitem()
    {
        if (ftp_dir == null || ftp_dir.Count == 0)
        {
            Debuger.LogError("Bin ftp_dir if null");
            return;
        }
        foreach (KeyValuePair<string, string> item in ftp_dir)
        {
            byte[] firstHash = getfile(item.Key);
            if (firstHash != null)
            {
                string md5 = CreatMd5(firstHash);
                if (ftp_dir[item.Key] != md5)
                {
                    DownLoadList.Add(item.Key);
                }
            }
            else
            {
                DownLoadList.Add(item.Key);
            }
        }
    }

    private byte[] getfile(string name)
    {
        HashAlgorithm md5 = MD5.Create();
        byte[] firstHash;
        if (File.Exists(SavePath + name))
        {
            firstHash = md5.ComputeHash(File.ReadAllBytes(SavePath + name));
        }
        else
        {
            firstHash = null;
        }
        return firstHash;
    }

    private string CreatMd5(byte[] FirstHash)
    {
        string buildmd5 = string.Empty;
        foreach (byte s in FirstHash)
        {
            buildmd5 += s.ToString("X2");
        }
        return buildmd5;
    }
    #endregion

    #region 開始下載bin
    private void startDownLoadBin()
    {
        if (fileNum < DownLoadList.Count)
        {
            string path = FTPpath + DownLoadList[fileNum];
            pl.StartCoroutine(DownLoadFileBin(path));
        }
        else
        {
            IsDownLoadRead = true;
        }
    }
    #endregion

    #region 下載bin file 
    IEnumerator DownLoadFileBin(string path)
    {
        WWW www = new WWW(path);
        while (!www.isDone)
            yield return www;

        try
        {
            if (www.error != null)
            {
                Debuger.LogError(string.Format("Load Bin file error. path = {0}, error = {1}", www.url, www.error));
                ReloadBinFile();
            }
            else if (www.bytes == null)
            {
                Debuger.LogError(www.url + "Bin file沒有內容");
                ReloadBinFile();
            }
            else
            {
                FileWriteAllBytes(SavePath + DownLoadList[fileNum], www.bytes);
                fileNum++;
                startDownLoadBin();
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
            Debuger.LogError(string.Format("Load Bin file error. path = {0}, error = {1}", www.url, www.error));
        }
    }

    private void ReloadBinFile()
    {
        if (Times_BinFile > 3)
        {
            Times_BinFile = 0;
            Debuger.LogError("DownLoad BinFile fail : " + DownLoadList[fileNum]);
            fileNum++;
            startDownLoadBin();
            return;
        }
        else
        {
            string path = FTPpath + DownLoadList[fileNum];
            pl.StartCoroutine(DownLoadFileBin(path));
            Times_BinFile++;
        }
    }

    //提供下載特定 Binfile方法 比如抓送分城堡所需要的Bin
    public void DownLoadBinFile(string fileName, VoidDelegate callback)
    {
        if (rc == null)
        {
            rc = ResourceCenter.instance;
        }
        if (!IsDownLoadRead)
        {
            Debuger.Log("Bin DownLoad is not Ready");
            return;
        }
        string path = FTPpath + fileName;
        rc.StartCoroutine(ReDownLoadFileBin(fileName,path,callback));
    }

    IEnumerator ReDownLoadFileBin(string fileName, string path, VoidDelegate callback)
    {
        WWW www = new WWW(path);
        while (!www.isDone)
            yield return www;

        try
        {
            if (www.error != null)
            {
                Debuger.LogError(string.Format("Load Bin file error. path = {0}, error = {1}", www.url, www.error));
                ReDownLoadBinFile(fileName, path, callback);
            }
            else if (www.bytes == null)
            {
                Debuger.LogError(www.url + "Bin file沒有內容");
                ReDownLoadBinFile(fileName, path, callback);
            }
            else
            {
                FileWriteAllBytes(SavePath + fileName, www.bytes);
                callback(null);
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
            Debuger.LogError(string.Format("ReLoad Bin file error. path = {0}, error = {1}", www.url, www.error));
        }
    }

    private void ReDownLoadBinFile(string fileName,string path, VoidDelegate callback)
    {
        if (Times_ReDownLoadBinFile > 3)
        {
            Debuger.LogError("Cant not download Binfile : "+fileName);
            callback(null);
            return;
        }
        rc.StartCoroutine(ReDownLoadFileBin(fileName, path, callback));
        Times_ReDownLoadBinFile++;
    }

    // 寫檔
    void FileWriteAllBytes(string pth, byte[] fileBytes)
    {
        try
        {
            Debuger.Log("寫入檔案: " + pth);
            File.WriteAllBytes(pth, fileBytes);
        }
        catch (Exception ex)
        {
            Debuger.LogError(pth + " WriteAllBytes Fail : " + ex.ToString());
            Debuger.LogError(ex.Message);
        }
    }
    #endregion

    #region 搬檔到 temp
    void MoveFileToTemp()
    {
        Debuger.Log("----------------move binData File To Temp-----------------");
        Debuger.Log(" Temppath :  " + Temp_SavePath + " SavePath :  " + SavePath);
        if (!File.Exists(Temp_SavePath))
        {
            Directory.CreateDirectory(Temp_SavePath);
        }
        if (Directory.Exists(SavePath))
        {
            string[] strs = Directory.GetFiles(SavePath);
            foreach (string str in strs)
            {
                string name = str.Replace(SavePath, string.Empty);
                File.Copy(str, Temp_SavePath + name, true);
            }
        }
    }
    #endregion

    #region 搬檔到 user
    void MoveTempFileToUser()
    {
        Debuger.Log("----------------move binData File To User-----------------");
        Debuger.Log(" Temppath :  " + Temp_SavePath + " SavePath :  " + SavePath);
        if (!File.Exists(SavePath))
        {
            Directory.CreateDirectory(SavePath);
        }
        if (Directory.Exists(Temp_SavePath))
        {
            string[] strs = Directory.GetFiles(Temp_SavePath);
            foreach (string str in strs)
            {
                string name = str.Replace(Temp_SavePath, string.Empty);
                File.Copy(str, SavePath + name, true);
            }
        }
    }
    #endregion
}
