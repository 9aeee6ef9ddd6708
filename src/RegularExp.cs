/// <summary>
/// Patterns PlayerPlatform checks input against before anything is sent.
/// </summary>
public static class RegularExp
{
    /// <summary>6 to 16 letters and digits, with at least one of each.</summary>
    public const string Password = @"^(?=.*[A-Za-z])(?=.*\d)[A-Za-z\d]{6,16}$";
    public const string Email = @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$";

    public static string Mobile(string countryCode)
    {
        return MultiCountry_DataConfig.PlayerPlatform_MobileRole(countryCode);
    }
}
