public class FruitSeatInfo
{
}
