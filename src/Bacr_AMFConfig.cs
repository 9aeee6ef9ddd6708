/*
 * A lazily created singleton that reads BacrBasic.bin once, inside its private constructor, and
 * builds two lookup tables from it. One maps card indexes to card descriptions. The other maps a
 * table area, then a chip position kind, to a chip placement arrangement. GetCardInfor and
 * GetChipList only look up these dictionaries, so a key the file did not supply throws
 * KeyNotFoundException.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AMF;

public class Bacr_AMFConfig : AMFConfigLoader
{
    private static Bacr_AMFConfig m_instance = null;
    Dictionary<int, BacrCardInfor> CardInforList = new Dictionary<int, BacrCardInfor>();
    Dictionary<byte, Dictionary<byte, BacrArrangement>> betAreaInfoMap = new Dictionary<byte, Dictionary<byte, BacrArrangement>>();

	private Bacr_AMFConfig()
    {
        LoadData();
    }

    /// <summary>
    /// The first read constructs the instance, and its constructor loads and parses the file before
    /// anything is returned.
    /// </summary>
    public static Bacr_AMFConfig instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Bacr_AMFConfig();
            }
            return m_instance;
        }
    }

    public BacrCardInfor GetCardInfor(int index)
    {
        return CardInforList[index];
    }

    /// <summary>
    /// Both enum values are cast to byte to form keys, which matches how LoadData stored them.
    /// </summary>
    public BacrArrangement GetChipList(Bacr_Table.TableArea area,Bacr_Table.ChipPosType kind)
    {
        return betAreaInfoMap[(byte)area][(byte)kind]; 
    }

    void LoadData()
    {
        LoadFromPath("BacrBasic.bin");
        if (amfConfigData.Contains("cardInfoList"))
        {
            object[] cardInfoList = (object[])amfConfigData["cardInfoList"];
            foreach (object _object in cardInfoList)
            {
                Hashtable cardInforMap = (Hashtable)_object;
                BacrCardInfor cardInfor = new BacrCardInfor();
                cardInfor.text = (string)cardInforMap["text"];
                // iconType and value go through ToString and byte.Parse, so any stored form that
                // prints as 0–255 is accepted. index is unboxed directly and must already be a
                // boxed int.
                cardInfor.iconType = byte.Parse(cardInforMap["iconType"].ToString());
                cardInfor.index = (int)cardInforMap["index"];
                cardInfor.value = byte.Parse(cardInforMap["value"].ToString());
                CardInforList.Add(cardInfor.index, cardInfor);
            }
        }
        if (amfConfigData.Contains("betAreaInfoMap"))
        {
            Hashtable betAreaInfoMap = (Hashtable)amfConfigData["betAreaInfoMap"];
            // Every TableArea value needs an entry keyed by its number as a string, so area 2
            // looks up "2". A missing area gives a null table, and the indexer on the next line
            // then throws NullReferenceException.
            foreach (Bacr_Table.TableArea area in System.Enum.GetValues(typeof(Bacr_Table.TableArea)))
            {
                Hashtable table = (Hashtable)betAreaInfoMap[((byte)area).ToString()];
                Dictionary<byte, BacrArrangement> Dic_Arrangement = new Dictionary<byte, BacrArrangement>();
                 foreach(Bacr_Table.ChipPosType kind in System.Enum.GetValues(typeof(Bacr_Table.ChipPosType)))
                {
                    object[] arrangement = (object[])table[((byte)kind).ToString()];
                    // A kind with no arrangement for this area is skipped rather than stored, so
                    // GetChipList for that pair throws.
                    if (arrangement != null)
                    {
                        BacrArrangement tmp_Arrangement = new BacrArrangement();
                        List<BacrBetAreaInfo> tmp = new List<BacrBetAreaInfo>();
                        foreach (object betAreaInfo in arrangement)
                        {
                            BacrBetAreaInfo info = new BacrBetAreaInfo();
                            AMFObject position = (AMFObject)betAreaInfo;
                            info.x = System.Convert.ToSingle(((Hashtable)position)["x"]);
                            info.y = System.Convert.ToSingle(((Hashtable)position)["y"]);
                            // zoomRate is converted to a byte, so a value outside 0–255 throws
                            // OverflowException.
                            info.scale = System.Convert.ToByte(((Hashtable)position)["zoomRate"]);
                            tmp.Add(info);
                        }
                        tmp_Arrangement.Position = tmp.ToArray();
                        Dic_Arrangement.Add((byte)kind,tmp_Arrangement);
                    }
                }
                this.betAreaInfoMap.Add((byte)area, Dic_Arrangement);
            }
        }
    }
}
