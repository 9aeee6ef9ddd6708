public class WUKONGScatter
{
}
