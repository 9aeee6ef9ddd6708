/*
 * Sets shinobi cues in two steps. First it picks an opening cue from one of ten code groups, each
 * a single code plus a block of five. Then it picks the middle and right cues from the last two
 * digits of the code.
 */
using UnityEngine;

public class PachinSlotAnimShinobi : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        // m_Auto1 is set for every code. A code outside all ten groups keeps its previous
        // m_AfterSpin.
        m_Auto1 = 2001;

        if(currentShow == 2001 || (currentShow >= 2006 && currentShow <= 2010))
        {
            m_AfterSpin = 203;
        }
        else if(currentShow == 2002 || (currentShow >= 2011 && currentShow <= 2015))
        {
            m_AfterSpin = 202;
        }
        else if(currentShow == 2003 || (currentShow >= 2016 && currentShow <= 2020))
        {
            m_AfterSpin = 204;
        }
        else if(currentShow == 2004 || (currentShow >= 2021 && currentShow <= 2025))
        {
            m_AfterSpin = 205;
        }
        else if(currentShow == 2005 || (currentShow >= 2026 && currentShow <= 2030))
        {
            m_AfterSpin = 201;
        }
        else if (currentShow == 2101 || (currentShow >= 2106 && currentShow <= 2110))
        {
            m_AfterSpin = 208;
        }
        else if (currentShow == 2102 || (currentShow >= 2111 && currentShow <= 2115))
        {
            m_AfterSpin = 207;
        }
        else if (currentShow == 2103 || (currentShow >= 2116 && currentShow <= 2120))
        {
            m_AfterSpin = 209;
        }
        else if (currentShow == 2104 || (currentShow >= 2121 && currentShow <= 2125))
        {
            m_AfterSpin = 210;
        }
        else if (currentShow == 2105 || (currentShow >= 2126 && currentShow <= 2130))
        {
            m_AfterSpin = 206;
        }

        // Because the value is taken modulo 100, codes 21xx follow the same rules as 20xx. For
        // example, 2008 and 2108 both give id 8.
        int id = currentShow%100;
        if(id <= 5)     //<<生存
        {
            m_Auto2 = 20001;
            m_Auto3 = 200001;
        }
        else
        {
            m_Auto2 = 20002;
            // For each group, the five block codes map to five different right-stop cues. For
            // example, code 2008 gives id 8 and (8−1)%5 = 2, so the cue is 201003. Code 2006 gives
            // 201001, which the base class ends with cue 101.
            int rightType = (id-1)%5;
            m_AfterStop3 = 201001 + rightType;
        }
    }
}
