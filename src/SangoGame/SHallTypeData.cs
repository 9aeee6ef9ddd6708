/*
 * Describes one hall or game type entry: a game type string, an open flag, an open time, icon and
 * tip numbers, and an isBriraTra flag, each behind a get/set pair with no checks.
 */
namespace SangoGame
{
    public class SHallTypeData
    {
        private string gameType;
        private bool open;
        /// <summary>
        /// A long with no unit applied here. It is stored apart from the open flag and is not
        /// checked against it.
        /// </summary>
        private long openTime;
        private int icon;
        private int tip;
        private bool isBriraTra;
        public SHallTypeData()
        {

        }

        public string getGameType()
        {
            return gameType;
        }

        public void setGameType(string gameType)
        {
            this.gameType = gameType;
        }

        public bool isOpen()
        {
            return open;
        }

        public void setOpen(bool open)
        {
            this.open = open;
        }

        public long getOpenTime()
        {
            return openTime;
        }

        public void setOpenTime(long openTime)
        {
            this.openTime = openTime;
        }

        public int getIcon()
        {
            return icon;
        }

        public void setIcon(int icon)
        {
            this.icon = icon;
        }

        public int getTip()
        {
            return tip;
        }

        public void setTip(int tip)
        {
            this.tip = tip;
        }
        
        public bool IsBriraTra()
        {
            return isBriraTra;
        }

        public void setBriraTra(bool isBriraTra)
        {
            this.isBriraTra = isBriraTra;
        }
    }
}
