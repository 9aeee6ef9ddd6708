/*
 * Exposes a list of chat search results and an error code as public fields.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SearchPlayerListResponse
    {
        public List<ChatSearchResponse> playerInfolist;
        public int errorCode;

        public SearchPlayerListResponse()
        {
            
        }
    }
}
