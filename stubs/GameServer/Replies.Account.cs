// The server stand-in's replies of the account path: the open id a certification starts from, the refresh of
// the certified account's data (an approval also sends the player's Verified attribute), and the marquee entries
// the server holds (settings.json "Marquees"), sent once the lobby asks for its forced bulletins, that is once the
// lobby's listeners are up.
using System;
using System.Collections.Generic;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        static void RegisterAccount()
        {
            On(MessageTypeID.C_GET_OP_ID_REQUEST, (s, o) => Make<SOPIDResponse>("errorCode", OK, "opID", s.Account.OpenId));
            On(MessageTypeID.C_REFRESH_IMMEDICATEAUTH_REQUEST, RefreshAuth);
            Action<Session, object> forcibly = Handlers[MessageTypeID.C_FORCIBLY_LIST];
            Handlers[MessageTypeID.C_FORCIBLY_LIST] = (s, o) =>
            {
                forcibly(s, o);
                if (s.Server.Settings.Marquees.Count > 0)
                {
                    s.Send(MessageTypeID.S_ZONE_MARQUEE_TEXT, Make<SBroadcastMarqeeContainers>("containers", s.Server.Settings.Marquees.ConvertAll(m => Make<MarqueeTextContainer>(
                        "name", m.Name, "gameId", m.GameId, "type", m.Type, "medalId", m.MedalId, "combo", m.Combo))));
                }
            };
        }

        private static object RefreshAuth(Session s, object o)
        {
            CRefreshImmedicateAuthDataRequest r = (CRefreshImmedicateAuthDataRequest)o;
            Account a = s.Server.State.Accounts.Find(x => x.OpenId == r.getOpenid());
            if (a == null || !a.Verified)
            {
                return Make<CRefreshImmedicateAuthDataResponse>("errorCode", (int)MessageErrorCode.NOT_VERIFIED_MEMBER);
            }
            s.Send(MessageTypeID.S_ZONE_UPDATE_PLAYER_ATTRIBUTE, Make<SUpdatePlayerAttribute>("updatedAttrList", new List<UpdateAttribute>
            {
                Make<UpdateAttribute>("id", (int)ePlayerAttributeId.Verified, "value", "true"),
            }));
            return Make<CRefreshImmedicateAuthDataResponse>("errorCode", OK);
        }
    }
}
