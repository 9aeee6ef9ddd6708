public class CWUKONGSpinRequest
{
}
