using UnityEngine;
using System.Collections.Generic;

public class SGBasicBin
{
    private static SGBasicBin instance = null; // 인스턴스 변수

    public int betCost; // 배팅비용

    public int betCountMax; // 최대 배팅횟수

    public List<SlotSymbolInfo> symbolList = new List<SlotSymbolInfo>(); // 슬롯기계에서 쓰이는 심볼의 리스트

    public List<Slot5ReelPayLineInfo> payLineList = new List<Slot5ReelPayLineInfo>(); // 슬롯기계에서 쓰이는 딸라인 정보 리스트

    public List<SlotRegularPayoutInfo> payoutRateList = new List<SlotRegularPayoutInfo>(); // 슬롯기계에서 쓰이는 당첨금 받을수 있는 정보 리스트

    public List<SGBonusGameTriggerInfo> bonusGameTriggerList = new List<SGBonusGameTriggerInfo>(); // 보너스게임 트리거 정보 리스트

    public List<SGStampGameSymbolInfo> stampSymbolList = new List<SGStampGameSymbolInfo>(); // 스탬프게임에서 쓰이는 심볼리스트

    public List<SGBallGameSymbolInfo> ballSymbolList = new List<SGBallGameSymbolInfo>(); // 슬롯기계에서 쓰이는 심볼리스트

    public List<SGFlagGameSymbolInfo> flagSymbolList = new List<SGFlagGameSymbolInfo>(); // 슬롯기계에서 쓰이는 심볼리스트

    public int freeSpinCount; // 프리스핀회수

    public int flagStageCount; // 깃발게임 진행 스테지수

    public List<SGWinScoreEffect> winScoreEffectList = new List<SGWinScoreEffect>();

    private Dictionary<string, int> m_symbolList_id; // ID를 가지고 list에 접근하기 위한 dictionary

    // 슬롯기계에서 쓰이는 심볼리스트 정보
    public List<SlotSymbolInfo> getSymbolList()
    {
        // Returns the live list, so edits made by the caller change the shared store.
        return symbolList;
    }

    public void setSymbolList(List<SlotSymbolInfo> symbolList)
    {
        // Keeps the caller's own list rather than a copy, and leaves the id map unchanged until
        // TransSymbolList runs.
        this.symbolList = symbolList;
    }

    // 슬롯기계에서 쓰이는 딸라인 정보 리스트
    public List<Slot5ReelPayLineInfo> getPayLineList()
    {
        return payLineList;
    }

    public void setPayLineList(List<Slot5ReelPayLineInfo> payLineList)
    {
        this.payLineList = payLineList;
    }

    // 당첨금 받을수 있는 정보 리스트
    public List<SlotRegularPayoutInfo> getPayoutRateList()
    {
        return payoutRateList;
    }

    public void setPayoutRateList(List<SlotRegularPayoutInfo> payoutRateList)
    {
        this.payoutRateList = payoutRateList;
    }

    // 보너스게임 트리거 정보 리스트
    public List<SGBonusGameTriggerInfo> getBonusGameTriggerList()
    {
        return bonusGameTriggerList;
    }

    public void setBonusGameTriggerList(List<SGBonusGameTriggerInfo> bonusGameTriggerList)
    {
        this.bonusGameTriggerList = bonusGameTriggerList;
    }

    // 스탬프게임에 쓰이는 심볼리스트 정보
    public List<SGStampGameSymbolInfo> getStampSymbolList()
    {
        return stampSymbolList;
    }

    public void setStampSymbolList(List<SGStampGameSymbolInfo> stampSymbolList)
    {
        this.stampSymbolList = stampSymbolList;
    }

    // 프리스핀회수
    public int getFreeSpinCount()
    {
        return freeSpinCount;
    }

    public void setFreeSpinCount(int freeSpinCount)
    {
        this.freeSpinCount = freeSpinCount;
    }

    // 슬롯기계에서 쓰이는 심볼리스트
    public List<SGBallGameSymbolInfo> getBallSymbolList()
    {
        return ballSymbolList;
    }

    public void setBallSymbolList(List<SGBallGameSymbolInfo> ballSymbolList)
    {
        this.ballSymbolList = ballSymbolList;
    }

    // 슬롯기계에서 쓰이는 심볼리스트
    public List<SGFlagGameSymbolInfo> getFlagSymbolList()
    {
        return flagSymbolList;
    }

    public void setFlagSymbolList(List<SGFlagGameSymbolInfo> flagSymbolList)
    {
        this.flagSymbolList = flagSymbolList;
    }

    public static SGBasicBin Instance
    {
        get
        {
            // The first access creates the single shared store, and every caller then gets that
            // same object.
            if (SGBasicBin.instance == null)
            {
                SGBasicBin.instance = new SGBasicBin();
            }

            return SGBasicBin.instance;
        }
    }

    // Gen2 - symbol list 에 id 추가됨. id 에 따른 symbol list index O(1) 의 시간복잡도로 잡기 위해 dictionary 생성.
    public void TransSymbolList()
    {
        // Built anew on each call, so ids no longer in symbolList drop out. Call it again after
        // symbolList changes, since lookups read only this map.
        m_symbolList_id = new Dictionary<string, int>();

        for(int i=0;i<symbolList.Count;++i)
        {
            // With duplicate ids the first position wins: ids "A", "B", "A" map A to 0 and B to 1.
            if(!m_symbolList_id.ContainsKey(symbolList[i].getId()))
            {
                m_symbolList_id.Add(symbolList[i].getId(), i);
            }
        }
    }

    // id 를 받아서 symbol_list 상의 index 를 반환
    public int GetSymbolListID(string id)
    {
        // TransSymbolList must have run first, as the map stays null until then.
        int idx = -1;

        if (!m_symbolList_id.TryGetValue(id, out idx))
        {
            // On a miss TryGetValue leaves 0 in idx, which would point at the first symbol, so -1
            // is set again.
            idx = -1;
        }

        return idx;
    }
}
