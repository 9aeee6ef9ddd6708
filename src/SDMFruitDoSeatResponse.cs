public class SDMFruitDoSeatResponse
{
}
