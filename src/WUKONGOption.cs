public class WUKONGOption
{
}
