public class SPACHISLOTAsyncSimpeHistoryResponse
{
}
