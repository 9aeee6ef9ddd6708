public class SELFAsyncSimpeHistoryResponse
{
}
