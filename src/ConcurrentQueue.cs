/*
 * A Queue<T> guarded by one lock so several threads can enqueue, dequeue and read the count.
 */
using System.Collections;
using System.Collections.Generic;

public class ConcurrentQueue<T>
{
  private Queue<T> m_queue;
  private object lockObject;

  public ConcurrentQueue()
  {
    this.m_queue = new Queue<T>();
    // All three members lock on the inner queue's SyncRoot.
    this.lockObject = ((ICollection) this.m_queue).SyncRoot;
  }

  public int Count
  {
    get
    {
      lock (this.lockObject)
        return this.m_queue.Count;
    }
  }

  public void Enqueue(T t)
  {
    lock (this.lockObject)
      this.m_queue.Enqueue(t);
  }

  public bool TryDequeue(out T t)
  {
    t = default (T);
    lock (this.lockObject)
    {
      // On an empty queue t keeps default(T) and false is returned.
      if (this.m_queue.Count <= 0)
        return false;
      t = this.m_queue.Dequeue();
    }
    return true;
  }
}
