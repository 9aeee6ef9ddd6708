/*
 * Holds a jackpot broadcast: an error code and a map from game type to that game's list of jackpot
 * amounts, each reached through a get/set pair.
 */
using System.Collections.Generic;

namespace SangoGame
{
    // 通知所有在线玩家。该游戏目前奖池数据
    public class SGameJackPotBrocastResponse
    {
        // 错误代码
        private int errorCode;

        // *** 
        // 游戏奖池数据
        // * key ：游戏种类
        // * value ： GameJackPotMoney 的列表
        // ***
        private Dictionary<string, List<GameJackPotMoney>> jackpot = new Dictionary<string, List<GameJackPotMoney>>();

        public SGameJackPotBrocastResponse()
        {

        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int errorCode)
        {
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Returns the live dictionary, so entries a caller adds or removes are seen by this
        /// object.
        /// </summary>
        public Dictionary<string, List<GameJackPotMoney>> getJackpot()
        {
            return jackpot;
        }

        /// <summary>
        /// Replaces the dictionary created at construction. Passing null makes getJackpot return
        /// null instead of an empty map.
        /// </summary>
        public void setJackpot(Dictionary<string, List<GameJackPotMoney>> jackpot)
        {
            this.jackpot = jackpot;
        }
    }
}
