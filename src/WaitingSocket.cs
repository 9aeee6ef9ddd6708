/*
 * Buffers incoming server messages by message id so that coroutines can wait for a particular
 * reply. AddMessage stores each message, and the waiting coroutines poll the buffer once per
 * frame, copy the data into their output object and remove the entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaitingSocket : MonoBehaviour {
    Dictionary<int, GameEventArgs> messageBuffer = new Dictionary<int, GameEventArgs>();
    public void AddMessage(GameEventArgs data)
    {
        // Only one pending message is kept per id. A second message with the same id is logged as
        // an error and dropped, and the first one is kept.
        if (!messageBuffer.ContainsKey(data.messageId))
        {
            messageBuffer.Add(data.messageId, data);
        }
        else {
            Debuger.LogError("需要修正，訊息ID：" + (MessageTypeID)data.messageId);
        }
    }

    public IEnumerator WaitingServer(GameEventArgs output)
    {
        // Yields one frame at a time until a message with this id is added. The data is then
        // copied into output and the entry removed, so each message satisfies only one waiter.
        while (!messageBuffer.ContainsKey(output.messageId))
        {
            yield return null;
        }

        output.data = messageBuffer[output.messageId].data;
        messageBuffer.Remove(output.messageId);
    }

    public IEnumerator WaitingOneOfMultiMessage(GameEventArgs output, List<int> messageIDs)
    {
        bool isGet = false;
        while (!isGet)
        {
            // Ids are checked in list order, so if several ids are present the earliest one in the
            // list wins. With an empty list, the loop yields every frame without ending.
            foreach (int id in messageIDs)
            {
                if (messageBuffer.ContainsKey(id))
                {
                    isGet = true;
                    output.messageId = id;
                    output.data = messageBuffer[id].data;
                    messageBuffer.Remove(id);
                    yield break;
                }
            }
            yield return null;
        }
    }

    public void Clean()
    {
        // Discards all pending messages. Coroutines that are already waiting keep polling until a
        // new message with a matching id arrives.
        messageBuffer.Clear();
    }
}
