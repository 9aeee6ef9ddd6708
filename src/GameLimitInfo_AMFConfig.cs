/*
 * Holds game limit settings loaded once from GameLimitInfo.bin by AMFDymic, which maps the file's
 * tables onto public fields by exact field name.
 */
using System.Collections.Generic;
using UnityEngine;
using AMF;

public class GameLimitInfo_AMFConfig
{
    private static GameLimitInfo_AMFConfig m_instance = null;
    public DataMap dataMap;

    public static GameLimitInfo_AMFConfig Instance
    {
        get
        {
            // AMFDymic also caches by path, so this field only saves the lookup; the object is
            // built on first access.
            return m_instance ?? (m_instance = AMFDymic<GameLimitInfo_AMFConfig>.Get("GameLimitInfo.bin"));
        }
    }

    /// <summary>
    /// Each field is filled from the key with the same name, and a key absent from the file leaves
    /// its field null.
    /// </summary>
    public class DataMap
    {
        public data BASIC_LV_UP;
        public data BASIC_GAME_RECORD;
        public data BASIC_GAME_NOTIFY;
        public data BASIC_JP_NOTIFY;
        public data BASIC_MARQUEE;
        public data BASIC_RANK;
        public data BASIC_NOOB_SHOW;
        public data BASIC_SYS_SETTING;
        public data CHAT_HOBON_SPONSOR;
        public data CHAT_HOBON_DRAW;
        public data CHAT_SECRET_TALK;
        public data CHAT_GROUP_TALK;
        public data CHAT_ADD_FREIND;
        public data CHAT_PUBLIC_TALK;
        public data PUSH_INVIT_FRIEND;
        public data PUSH_INVIT_CODE;
        public data BANK_ATM;
        public data BANK_SET_PASSWORD;
        public data BANK_REWARD;
        public data BILLING_STORE_MONEY;
        public data BILLING_TRANS_POINT;
        public data TRANS_SEND_GIFT;
        public data TRANS_REV_GIFT;
        public data ITEM_STONE_ROLL;
        public data ITEM_UNLOCK;
        public data ITEM_LVUPGRADE;
        public data ITEM_USE;





        public class data
        {
            public string name;
            /// <summary>
            /// Each list must come from an object array in the file, and AMFDymic converts every
            /// element to int.
            /// </summary>
            public List<int> intro;
            public List<int> trans_no_verify;
            public List<int> trans_verify;
            public List<int> free_no_transandverify;
            public List<int> free_notrans;
            public List<int> free_player;

        }


    }
}
