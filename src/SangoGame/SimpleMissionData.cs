/*
 * Holds one mission's title, content, progress, goal, game type and parameters. The title and
 * content are stored as text holding a number, and each read turns them into display strings
 * through the string table.
 */
using System.Collections.Generic;


namespace SangoGame
{
public class SimpleMissionData{
       
        private string missionTitle;
        private string missionContent;
        private int missionProgress;
        private int missionGoal;
        private string gameType;
        private List<string> parameters;

        public SimpleMissionData()
        {
            
        }

       

        /// <summary>
        /// Parses the stored title as an int id and looks it up in StringTable_AMFConfig.instance.
        /// When the text is null or not a whole number, TryParse leaves the id at 0, so "12" looks
        /// up entry 12 and "abc" looks up entry 0.
        /// </summary>
        public string getMissionTitle()
        {
            int id;
            int.TryParse(missionTitle,out id);
            string c=StringTable_AMFConfig.instance.GetString(id);
            return c;
        }

        public void setMissionTitle(string missionTitle)
        {
            this.missionTitle = missionTitle;
        }

        /// <summary>
        /// Does the same lookup as getMissionTitle on missionContent, so it also needs the string
        /// table instance to exist when called.
        /// </summary>
        public string getMissionContent()
        {
            int id;
            int.TryParse(missionContent, out id);
            string c = StringTable_AMFConfig.instance.GetString(id);
            return c;
        }

        public void setMissionContent(string missionContent)
        {
            this.missionContent = missionContent;
        }

        /// <summary>
        /// Progress and goal are stored separately; nothing here caps progress at the goal.
        /// </summary>
        public int getMissionProgress()
        {
            return missionProgress;
        }

        public void setMissionProgress(int missionProgress)
        {
            this.missionProgress = missionProgress;
        }

        public int getMissionGoal()
        {
            return missionGoal;
        }

        public void setMissionGoal(int missionGoal)
        {
            this.missionGoal = missionGoal;
        }

        public string getGameType()
        {
            return gameType;
        }

        public void setGameType(string gameType)
        {
            this.gameType = gameType;
        }

        public List<string> getParameters()
        {
            return parameters;
        }

        public void setParameters(List<string> parameters)
        {
            this.parameters = parameters;
        }
    }
}
