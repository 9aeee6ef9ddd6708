/*
 * Holds game, hall, seat and machine keep data as serializable public fields; an overtime of 150
 * means 1.5 seconds.
 */
namespace SangoGame
{
    [System.Serializable]
    public class SimpleKeepData
    {
        public int stat;
        public string game;
        public string halltype;
        public int gainRateID;
        public string seatid;
        public int machineid;
        public long overtime; //直接使用0.01秒为单位
    }
}
