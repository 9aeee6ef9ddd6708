/*
 * Holds an invite code reply: the list of code entries, total and used counts, a player type byte
 * and an error code. All of them go through plain get/set pairs.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetInviteCodeResponse
    {
        private List<InviteCodeData> inviteCodeDatas;
        /// <summary>
        /// totalNum and usedNum are stored separately; nothing here keeps usedNum at or below
        /// totalNum.
        /// </summary>
        private int totalNum;
        private int usedNum;
        /// <summary>
        /// A byte, so its values range from 0 to 255.
        /// </summary>
        private byte playerType;
        private int errorCode;

        public SGetInviteCodeResponse()
        {

        }

        public List<InviteCodeData> getInviteCodeDatas()
        {
            return inviteCodeDatas;
        }

        public void setInviteCodeDatas(List<InviteCodeData> inviteCodeDatas)
        {
            this.inviteCodeDatas = inviteCodeDatas;
        }

        public int getTotalNum()
        {
            return totalNum;
        }

        public void setTotalNum(int totalNum)
        {
            this.totalNum = totalNum;
        }

        public int getUsedNum()
        {
            return usedNum;
        }

        public void setUsedNum(int usedNum)
        {
            this.usedNum = usedNum;
        }

        public byte getPlayerType()
        {
            return playerType;
        }

        public void setPlayerType(byte playerType)
        {
            this.playerType = playerType;
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int errorCode)
        {
            this.errorCode = errorCode;
        }
    }
}
