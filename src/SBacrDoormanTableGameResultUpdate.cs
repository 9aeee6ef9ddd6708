/*
 * Broadcast read by UpdateTableList: a table id, an optional new result, and whether to clear the
 * history first.
 */
using Loxodon.Log;

public class SBacrDoormanTableGameResultUpdate
{
	public string tableId;
    public BacrGameResult result;
    public bool clearHistory;
}
