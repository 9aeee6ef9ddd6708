public class CFruitSeatVerifyRequest
{
}
