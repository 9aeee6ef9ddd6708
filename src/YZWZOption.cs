public class YZWZOption : SlotOptionBase
{
    public YZWZOption()
    {
    }
}
