public class SFruitLeaveResponse
{
}
