public enum Layer
{
	/// <summary>
	/// Larger values are higher layers; MessageBox at 61 is the topmost.
	/// </summary>
	Last = 0,
	Fifth = 10,
	Fourth = 20,
	Third = 30,
	Second = 40,
	//effect layer
	Effect = 50,
    //Chat Layer
    Chat = 58, 
    //Red Window Layer
    RedMoney = 59,
    First = 60,
	MessageBox = 61,
	// Old name of Last; declared after it so that ToString still gives "Last".
	Bottom = Last,

}
