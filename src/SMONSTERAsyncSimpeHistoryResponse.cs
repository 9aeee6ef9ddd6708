public class SMONSTERAsyncSimpeHistoryResponse
{
}
