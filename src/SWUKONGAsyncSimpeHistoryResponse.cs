public class SWUKONGAsyncSimpeHistoryResponse
{
}
