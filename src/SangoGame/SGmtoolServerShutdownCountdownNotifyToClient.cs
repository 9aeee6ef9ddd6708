/*
 * Holds a server shutdown countdown notice: a deadline time and a countdown type byte, with
 * CountDownType naming the two known values.
 */
namespace SangoGame
{
    public class SGmtoolServerShutdownCountdownNotifyToClient
    {
        /// <summary>
        /// Its underlying type is byte, like the countdownType field, so a cast converts between
        /// them; for example, (CountDownType)1 is SingleMaintain.
        /// </summary>
        public enum CountDownType : byte
        {
            ServerShutdown = 0,
            SingleMaintain = 1,
        }

        //countdownTime完整的截止时间
        private long countdownTime;
        //countdownType：0为有限时间,1为无限制时间.
        private byte countdownType;

        public SGmtoolServerShutdownCountdownNotifyToClient()
        {

        }

        public long getCountdownTime()
        {
            return countdownTime;
        }

        public void setCountdownTime(long countdownTime)
        {
            this.countdownTime = countdownTime;
        }

        public byte getCountdownType()
        {
            return countdownType;
        }

        public void setCountdownType(byte countdownType)
        {
            this.countdownType = countdownType;
        }
    }
}
