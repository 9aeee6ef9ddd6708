/// <summary>
/// Wraps one free-spin round's score data; FruitFreeSpinResult keeps a list of these.
/// </summary>
public class FruitFeverGameList
{
    public FruitSpinScoreData scoredata;
}
