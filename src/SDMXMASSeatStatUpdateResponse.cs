public class SDMXMASSeatStatUpdateResponse
{
}
