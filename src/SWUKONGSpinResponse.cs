public class SWUKONGSpinResponse
{
}
