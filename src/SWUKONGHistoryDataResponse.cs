public class SWUKONGHistoryDataResponse
{
}
