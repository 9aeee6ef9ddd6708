/*
 * Gathers ChatServiceResponse entries in a public list that starts empty rather than null.
 */
using System.Collections.Generic;

public class CustomerSerivceOfflineMessage
{
	public List<ChatServiceResponse> offlineList =  new List<ChatServiceResponse>();
}
