/*
 * Keeps a process-wide registry of cipher handlers keyed by connection status, plus fifteen static
 * attribute slots that every handler instance shares; slot 0 holds the current status. initial
 * must run before getConnectionStatus, because it seeds slot 0 and registers the handlers for
 * statuses 6 and 777.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;

public abstract class BaseCipherHandler
{
  protected internal static Dictionary<int, BaseCipherHandler> handlers = new Dictionary<int, BaseCipherHandler>();
  protected static object[] attributes = new object[15];
  private static int decrypt = 1;
  private static int encrypt = 1;

  public abstract void receiveHandle(MemoryStream stream);

  public abstract MemoryStream sendHandle(MemoryStream stream);

  public void initial()
  {
    BaseCipherHandler.attributes[0] = (object) 6;
    // Both counters start at 1 and Interlocked.Increment returns the new value, so the first call
    // stores 2 in each slot and every later call stores one more.
    BaseCipherHandler.attributes[10] = (object) Interlocked.Increment(ref BaseCipherHandler.decrypt);
    BaseCipherHandler.attributes[9] = (object) Interlocked.Increment(ref BaseCipherHandler.encrypt);
    // The ContainsKey checks let initial run again without Add throwing on a duplicate key.
    if (!BaseCipherHandler.handlers.ContainsKey(6))
      BaseCipherHandler.handlers.Add(6, (BaseCipherHandler) new ClientHandShakeHandler());
    if (BaseCipherHandler.handlers.ContainsKey(777))
      return;
    BaseCipherHandler.handlers.Add(777, (BaseCipherHandler) new ClientFinialHandler());
  }

  protected internal BaseCipherHandler getHandler(int status)
  {
    return BaseCipherHandler.handlers[status];
  }

  protected internal int getConnectionStatus()
  {
    return (int) BaseCipherHandler.attributes.GetValue(0);
  }

  protected internal void setConnectionStatus(int status)
  {
    Debuger.LogWarning((object) ("setConnectionStatus: " + (object) status));
    BaseCipherHandler.attributes[0] = (object) status;
  }

  protected internal void setParameter(int key, object value)
  {
    BaseCipherHandler.attributes[key] = value;
    if (key == 0)
      Debuger.LogWarning((object) string.Format("-----PARA_KEY_STATUS set: {0}", value));
    else
      Debuger.LogWarning((object) string.Format("attributes[{0}] set: {1}", (object) key, value));
  }

  protected internal object getParameter(int key)
  {
    return BaseCipherHandler.attributes[key];
  }
}
