public class SHUNTERAsyncSimpeHistoryResponse
{
}
