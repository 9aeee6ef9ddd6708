/*
 * Describes server alerts. Each SServerAlertInfo names a string table entry and pairs a list of
 * format types with a list of format contents, and SServerAlertMessage holds a list of these
 * infos.
 */
using System.Collections.Generic;
namespace SangoGame
{
    [System.Serializable]
    public class SServerAlertInfo
    {
        /// <summary>
        /// Format type codes 0 to 5 that can appear in formatTypes. The code here only declares
        /// them and does not apply them.
        /// </summary>
        public const int FORMAT_STRING = 0;
        public const int FORMAT_TIME_SEC = 1;
        public const int FORMAT_TIME_MIN = 2;
        public const int FORMAT_TIME_HR = 3;
        public const int FORMAT_TIME_DAY = 4;
        public const int FORMAT_TIME_YEAR = 5;

        private int stringTableID;
        /// <summary>
        /// formatTypes and formatContents are separate lists, and nothing here keeps them the same
        /// length, so a reader pairing them by index should check both counts.
        /// </summary>
        private List<int> formatTypes;
        private List<string> formatContents;

        public SServerAlertInfo()
        {

        }

        public int getStringTableID()
        {
            return stringTableID;
        }

        public void setStringTableID(int stringTableID)
        {
            this.stringTableID = stringTableID;
        }

        public List<int> getFormatTypes()
        {
            return formatTypes;
        }

        public void setFormatTypes(List<int> formatTypes)
        {
            this.formatTypes = formatTypes;
        }

        public List<string> getFormatContents()
        {
            return formatContents;
        }

        public void setFormatContents(List<string> formatContents)
        {
            this.formatContents = formatContents;
        }
    }

    [System.Serializable]
    public class SServerAlertMessage
    {
        /// <summary>
        /// Null until setInfos runs, and returned by reference.
        /// </summary>
        private List<SServerAlertInfo> infos;

        public SServerAlertMessage()
        {

        }

        public List<SServerAlertInfo> getInfos()
        {
            return infos;
        }

        public void setInfos(List<SServerAlertInfo> infos)
        {
            this.infos = infos;
        }
    }
}
