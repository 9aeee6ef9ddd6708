/// <summary>
/// Names three units with implicit values: YEAR 0, MONTH 1, DAY 2.
/// </summary>
public enum CalendarType
{
    YEAR,
    MONTH,
    DAY
}
