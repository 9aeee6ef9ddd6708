/*
 * Lazily created singleton that, on first access, loads a name table and keeps three lists: first
 * names, male last names and female last names. GetRandomName then builds a random full name from
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using AMF;

public class AnyName_AMFConfig : AMFConfigLoader
{
    private static AnyName_AMFConfig m_instance = null;

    List<string> FirstNameList = new List<string>();
    List<string> LastManName = new List<string>();
    List<string> LastWomanName = new List<string>();

    private AnyName_AMFConfig()
    {
        LoadData();
    }

    public static AnyName_AMFConfig instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AnyName_AMFConfig();
            }

            return m_instance;
        }
    }

    private void LoadData()
    {
        LoadFromPath("AnyNameBin.bin");
        // Without a nameList key, all three lists stay empty. Each list entry is a table; any of
        // its three known keys adds that value to the matching list, and other keys are ignored.
        if (amfConfigData.Contains("nameList"))
        {
            object[] nameList = (object[])amfConfigData["nameList"];
            foreach (object item in nameList)
            {
                AMF.AMFObject nameData = (AMF.AMFObject)item;
                foreach (System.Collections.DictionaryEntry entry in (System.Collections.Hashtable)nameData)
                {
                    switch (entry.Key.ToString())
                    {
                        case "firstName":
                            FirstNameList.Add(entry.Value.ToString());
                            break;
                        case "lastManName":
                            LastManName.Add(entry.Value.ToString());
                            break;
                        case "lastWomanName":
                            LastWomanName.Add(entry.Value.ToString());
                            break;
                    }
                }
            }
        }
    }

    public string GetRandomName(bool isMan)
    {
        //從firstlist裡隨機取一筆
        int randomFirstNo = UnityEngine.Random.Range(0, FirstNameList.Count);
        // Random.Range with int bounds excludes the upper bound, so the index stays inside the
        // list. An empty list would make index 0 invalid, so each list must be filled before a
        // name is requested.
        string firstName = FirstNameList[randomFirstNo];


        //看性別決定要取男姓or女姓
        string lastName = string.Empty;
        int randomLastNo = 0;
        if (isMan)
        {
            randomLastNo = UnityEngine.Random.Range(0, LastManName.Count);
            lastName = LastManName[randomLastNo];
        }
        else
        {
            randomLastNo = UnityEngine.Random.Range(0, LastWomanName.Count);
            lastName = LastWomanName[randomLastNo];
        }

        // A setting of 1 puts the last name first; 0 or any other value puts the first name first.
        // For example, "A" and "B" give "BA" only when the setting is 1.
        if (MultiCountry_UIConfig.CreatePlayerUI_RandomName() == 0)
        {
            return firstName + lastName;
        }
        else if (MultiCountry_UIConfig.CreatePlayerUI_RandomName() == 1)
        {
            return lastName + firstName;
        }
        else
        {
            return firstName + lastName;
        }
        
    }
}
