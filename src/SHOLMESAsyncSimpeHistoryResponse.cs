public class SHOLMESAsyncSimpeHistoryResponse
{
}
