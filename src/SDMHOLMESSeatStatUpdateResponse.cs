public class SDMHOLMESSeatStatUpdateResponse
{
}
