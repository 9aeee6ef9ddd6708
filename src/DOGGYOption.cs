/// <summary>
/// Option object for this game, adding nothing to the shared slot option base.
/// </summary>
public class DOGGYOption : SlotOptionBase
{
        public DOGGYOption()
        {

        }
}
