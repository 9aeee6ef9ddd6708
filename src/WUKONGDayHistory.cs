public class WUKONGDayHistory
{
}
