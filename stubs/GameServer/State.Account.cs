// State of the account path: a trial account (made by the web service's trial login) and a certified one
// (its phone number bound by the web service's certification).
namespace GameServer
{
    public partial class Account
    {
        public bool Trial;
        public bool Verified;
    }
}
