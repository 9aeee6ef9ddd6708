public class WUKONGLineResult
{
}
