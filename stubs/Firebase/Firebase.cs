// Stand-in for the Firebase plug-ins (not to be had here): no push service, so FirebaseManager has no device token.
namespace Firebase { class Marker {} }

public static class FirebaseManager
{
    public static string GetDeviceToken()
    {
        return string.Empty;
    }
}
