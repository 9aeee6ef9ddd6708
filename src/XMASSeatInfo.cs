public class XMASSeatInfo
{
}
