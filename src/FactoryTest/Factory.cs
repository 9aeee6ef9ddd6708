/*
 * Runs actions on a pool of worker threads and queues, up to EnqueueMax, those that find no free
 * worker. Idle workers wait in m_queueWorker; TryAction takes one and gives it a wrapper that runs
 * the action, counts success or exception, returns the worker to the pool and calls DequeueTask
 * for the next queued action. SetWorkers grows or shrinks the pool.
 */
using System;
using System.Threading;

namespace FactoryTest
{
  public class Factory
  {
    private ConcurrentQueue<Factory.Worker> m_queueWorker = new ConcurrentQueue<Factory.Worker>();
    private ConcurrentQueue<Action> m_queueAction = new ConcurrentQueue<Action>();
    /// <summary>
    /// Caps queued, not running, actions; at 0 any add that finds no free worker fails.
    /// </summary>
    public ushort EnqueueMax = ushort.MaxValue;
    private long m_actions;
    private long m_actionThrows;
    private long m_actionEnqueues;
    private long m_actionStarts;
    private long m_actionExceptions;
    private long m_actionEnds;

    public Factory(ushort workers)
    {
      this.SetWorkers(workers);
    }

    public long Actions
    {
      get
      {
        return this.m_actions;
      }
    }

    public long ActionThrows
    {
      get
      {
        return this.m_actionThrows;
      }
    }

    public long ActionEnqueues
    {
      get
      {
        return this.m_actionEnqueues;
      }
    }

    public long ActionStarts
    {
      get
      {
        return this.m_actionStarts;
      }
    }

    public long ActionExceptions
    {
      get
      {
        return this.m_actionExceptions;
      }
    }

    public long ActionEnds
    {
      get
      {
        return this.m_actionEnds;
      }
    }

    public ushort Workers { get; private set; }

    public void SetWorkers(ushort count)
    {
      // Runs on its own thread, so the constructor and SetWorkers return before workers exist;
      // early adds are queued.
      new Thread((ThreadStart) (() =>
      {
        // Locking the worker queue object serialises SetWorkers calls; ConcurrentQueue locks its
        // SyncRoot, so Enqueue and TryDequeue are not blocked by this.
        lock (this.m_queueWorker)
        {
          // Example: count 4 with 6 workers gives -2, so the grow loop is skipped and the shrink
          // loop retires two.
          int added = (int) count - (int) this.Workers;
          for (int index = 0; index < added; ++index)
          {
            this.m_queueWorker.Enqueue(new Factory.Worker());
            ++this.Workers;
          }
          Factory.Worker t = (Factory.Worker) null;
          // Runs -added times when shrinking. It spins until a busy worker returns, so shrinking
          // waits for running actions.
          for (int index = 0; index > added; --index)
          {
            while (!this.m_queueWorker.TryDequeue(out t))
              ;
            t.Fire();
            --this.Workers;
          }
          // Hands queued actions to available workers.
          while (this.m_queueAction.Count > 0 && this.m_queueWorker.Count > 0)
            this.DequeueTask();
        }
      })).Start();
    }

    /// <summary>
    /// Returns false only when no worker is free and EnqueueMax actions are already queued.
    /// </summary>
    public bool TryAddAction(Action action)
    {
      Interlocked.Increment(ref this.m_actions);
      if (this.TryAction(action))
        return true;
      if (this.TryEnqueue(action))
      {
        Interlocked.Increment(ref this.m_actionEnqueues);
        // A worker may have come free between the two attempts; DequeueTask then starts the oldest
        // queued action, not necessarily this one.
        if (this.m_queueWorker.Count > 0)
          this.DequeueTask();
        return true;
      }
      Interlocked.Increment(ref this.m_actionThrows);
      return false;
    }

    private bool TryAction(Action action)
    {
      Factory.Worker t = (Factory.Worker) null;
      if (!this.m_queueWorker.TryDequeue(out t))
        return false;
      Interlocked.Increment(ref this.m_actionStarts);
      t.Task((Action) (() =>
      {
        try
        {
          action();
          Interlocked.Increment(ref this.m_actionEnds);
        }
        catch (Exception)
        {
          Interlocked.Increment(ref this.m_actionExceptions);
        }
        // The worker rejoins the pool before DequeueTask so that call can hand it the next queued
        // action.
        this.m_queueWorker.Enqueue(t);
        this.DequeueTask();
      }));
      return true;
    }

    private bool TryEnqueue(Action action)
    {
      if ((int) this.EnqueueMax <= this.m_queueAction.Count)
        return false;
      this.m_queueAction.Enqueue(action);
      return true;
    }

    private void DequeueTask()
    {
      Action t;
      // If a queued action finds no free worker it goes back to the tail, so queued order can
      // change.
      if (!this.m_queueAction.TryDequeue(out t) || this.TryAction(t))
        return;
      this.m_queueAction.Enqueue(t);
    }

    private class Worker
    {
      private Thread m_thread;
      private Action m_task;
      private bool m_fired;
      private AutoResetEvent m_onTaskEvent;

      public Worker()
      {
        this.m_onTaskEvent = new AutoResetEvent(false);
        this.m_thread = new Thread(new ThreadStart(this.Excute));
        this.m_thread.Start();
      }

      /// <summary>
      /// m_fired is checked only after each task, so the task set by Fire is what ends the loop.
      /// </summary>
      private void Excute()
      {
        Action action = (Action) null;
        while (!this.m_fired)
        {
          this.m_onTaskEvent.WaitOne();
          action = this.m_task;
          action();
        }
      }

      public void Task(Action action)
      {
        this.m_task = action;
        this.m_onTaskEvent.Set();
      }

      public void Fire()
      {
        // The flag is set on the worker's own thread; Join blocks until that loop exits.
        this.Task((Action) (() => this.m_fired = true));
        this.m_thread.Join();
      }
    }
  }
}
