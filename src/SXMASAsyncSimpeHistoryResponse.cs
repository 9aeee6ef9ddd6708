public class SXMASAsyncSimpeHistoryResponse
{
}
