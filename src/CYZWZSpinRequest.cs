public class CYZWZSpinRequest
{
}
