public class SFARMAsyncSimpeHistoryResponse
{
}
