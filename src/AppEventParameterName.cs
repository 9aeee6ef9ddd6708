/// <summary>
/// Holds compile-time string keys that all share one prefix; because they are const, each value is
/// copied into callers when they compile, so editing a key only takes effect once those callers are
/// rebuilt.
/// </summary>
public static class AppEventParameterName
{
    public const string ContentID      = "fb_content_id";
    public const string ContentType    = "fb_content_type";
    public const string Currency       = "fb_currency";
    public const string Description    = "fb_description";
    public const string Level          = "fb_level";
    public const string MaxRatingValue = "fb_max_rating_value";
    public const string NumItems       = "fb_num_items";
    public const string PaymentInfoAvailable = "fb_payment_info_available";
    public const string RegistrationMethod   = "fb_registration_method";
    public const string SearchString         = "fb_search_string";
    public const string Success              = "fb_success";
}
