public class SDMFruitSeatStatUpdateResponse
{
}
