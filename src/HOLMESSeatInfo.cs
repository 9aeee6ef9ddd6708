public class HOLMESSeatInfo
{
}
