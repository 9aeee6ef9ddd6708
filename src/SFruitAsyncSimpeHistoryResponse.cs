public class SFruitAsyncSimpeHistoryResponse
{
}
