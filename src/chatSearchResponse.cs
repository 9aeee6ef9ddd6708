/*
 * Nested serializable types describing a chat search reply: a status code, a message, and the
 * matched characters with their owners' names.
 */
using UnityEngine;

[System.Serializable]  
public class ChatSearchResponse  {
    public int code ;
    public string message;
    public ChatSearchData data;
}
[System.Serializable]
public class ChatSearchData
{
    public ChatSearch[] people;
}
[System.Serializable]
public class ChatSearch {
    public int characterId;
    public string characterOwnerName;
}
