/// <summary>
/// The lottery screen; building it makes the LotteryController.
/// </summary>
public class LotteryUI : UIBase
{
    public LotteryInfo m_LotteryInfo = new LotteryInfo();

    public LotteryUI() : base(Layer.Third) { }

    public override void init()
    {
        LotteryController.Instance = new LotteryController();
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
