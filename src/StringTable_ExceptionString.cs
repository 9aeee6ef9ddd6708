/*
 * Loads indexed strings in up to four languages from ExceptionStringListBin.bin into a map from
 * index to per-language text, as a lazily created singleton whose constructor does the load.
 * GetExString looks up the index and then UtilityConfig.NOW_LANGUAGE, logging an error and
 * returning empty when either is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class StringTable_ExceptionString : AMFConfigLoader
{
    private static StringTable_ExceptionString m_instance = null;

    private Dictionary<int, Dictionary<E_Language, string>> mExstringData = new Dictionary<int, Dictionary<E_Language, string>>();

    private StringTable_ExceptionString()
    {
        LoadData();
    }

    public static StringTable_ExceptionString instance
    {
        get
        {
            if (m_instance == null)
            {
                // First access runs LoadData through the private constructor.
                m_instance = new StringTable_ExceptionString();
            }
            return m_instance;
        }
    }

    private void LoadData()
    {
        string path = @"ExceptionStringListBin.bin";

        // Replaced with a new map so the load starts empty.
        mExstringData = new Dictionary<int, Dictionary<E_Language, string>>();
        LoadFromPath(path);

        // Without an infoList entry the map stays empty and every GetExString call logs an error.
        if (amfConfigData.Contains("infoList"))
        {
            object[] _infoList = (object[])amfConfigData["infoList"];

            for (int i = 0; i < _infoList.Length; i++)
            {
                // An entry with no index field is stored under 0.
                int _index = 0;
                Dictionary<E_Language, string> _language = new Dictionary<E_Language, string>();

                AMF.AMFObject _AObject = (AMF.AMFObject)_infoList[i];
                // 取得List內的字串表
                foreach (DictionaryEntry _singleinfo in (Hashtable)_AObject)
                {
                    // Only the index and the four language fields are read; other fields are
                    // ignored, and a language missing from the entry is simply absent from its
                    // map.
                    switch (_singleinfo.Key.ToString())
                    {
                        case "index":
                            _index = Convert.ToInt32(_singleinfo.Value);
                            break;
                        case "stringTW":
                            _language.Add(E_Language.TRADITIONAL_CHINESE, _singleinfo.Value.ToString());
                            break;
                        case "stringJP":
                            _language.Add(E_Language.JAPAN, _singleinfo.Value.ToString());
                            break;
                        case "stringCN":
                            _language.Add(E_Language.SIMPLIFIED_CHINESE, _singleinfo.Value.ToString());
                            break;
                        case "stringEN":
                            _language.Add(E_Language.ENGLISH, _singleinfo.Value.ToString());
                            break;
                        default:
                            break;
                    }
                }

                // On a repeated index the first entry is kept and later ones are logged and
                // dropped.
                if (!mExstringData.ContainsKey(_index))
                {
                    mExstringData.Add(_index, _language);
                }
                else
                {
                    Debuger.LogError("例外文字表編號重複 : " + _index);
                }
            }
        }
    }

    public string GetExString(int index)
    {
        if (mExstringData.ContainsKey(index))
        {
            // E.g. an entry with only stringTW and stringEN, read while NOW_LANGUAGE is JAPAN,
            // logs and returns empty.
            if (mExstringData[index].ContainsKey(UtilityConfig.NOW_LANGUAGE))
            {
                return mExstringData[index][UtilityConfig.NOW_LANGUAGE];
            }
            else
            {
                Debuger.LogError("在國家" + UtilityConfig.NOW_LANGUAGE + "中讀不到編號 : " + index + " 的值");
                return string.Empty;
            }
        }
        else
        {
            Debuger.LogError("例外字串表不存在編號 : " + index + " 的資料");
            return string.Empty;
        }
    }
}
