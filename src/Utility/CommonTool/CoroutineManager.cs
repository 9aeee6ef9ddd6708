/*
 * Steps IEnumerator tasks once per frame, at end of frame, from a single Unity coroutine hosted on
 * the first instance to wake. An instance must have run Awake before Initialization starts the Run
 * loop. StartCoroutine wraps an enumerator in a task keyed by a handle in a static dictionary, and
 * Pause, Resume, Stop and StopAllCoroutines act on that dictionary. A generation counter makes
 * older Run loops exit when Initialization is called again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Utility.CommonTool
{
    public class CoroutineManager : MonoBehaviour
    {
        internal class CoroutineTask
        {
            public CoroutineTask(IEnumerator enumerator)
            {
                Enumerator = enumerator;
                // The handle is the task's GetHashCode value; it is the key in m_Tasks and what
                // callers receive.
                HandleID = GetHandleID(this);
            }

            public IEnumerator Enumerator {get; private set;}
            public int HandleID {get; private set;}
            public Delegate Method;
            public object Target;
            public string MethodName;
            public bool Paused;
            public bool Waiting;
        }

        public delegate IEnumerator RoutineMethod();
        public delegate IEnumerator RoutineMethod<T1>(T1 arg1);
        public delegate IEnumerator RoutineMethod<T1, T2>(T1 arg1, T2 arg2);
        public delegate IEnumerator RoutineMethod<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        static CoroutineManager m_AttachScript = null;
        static int m_RunGeneration = 0;
        static WaitForEndOfFrame m_YieldObject = new WaitForEndOfFrame();
        static Dictionary<int, CoroutineTask> m_Tasks = new Dictionary<int, CoroutineTask>();

        public static int TaskCount
        {
            get
            {
                return m_Tasks.Count;
            }
        }

        public static int PeakTaksCount {get; private set;}

        public static bool Running {get; private set;}

        void Awake()
        {
            // Later instances never replace a live host.
            if (m_AttachScript == null)
                m_AttachScript = this;
        }

        public static void Initialization()
        {
            Running = false;
            // This drops tasks started earlier. Each call starts a new Run loop on the host and
            // ends any earlier one.
            m_Tasks = new Dictionary<int, CoroutineTask>();
            Running = true;
            Debuger.Log("CoroutineManager Severice On");
            m_AttachScript.StartCoroutine(Run());
        }

        public static void Finalization()
        {
            Running = false;
            m_Tasks.Clear();
        }

        static IEnumerator Run()
        {
            // The increment runs as soon as the coroutine starts. So a second Initialization
            // raises the counter from 1 to 2, and the first loop, holding 1, exits at its next
            // check.
            int generation = ++m_RunGeneration;
            while (Running && generation == m_RunGeneration)
            {
                // Keys are copied so that a task's step can add or remove tasks without breaking
                // the loop. Tasks added now run on the next pass, and removed ones are skipped
                // below.
                int[] taskHandles = (new int[m_Tasks.Count]);
                m_Tasks.Keys.CopyTo(taskHandles, 0);

                for (int i = 0 ; i < taskHandles.Length ; ++i)
                {
                    int taskHandle = taskHandles[i];

                    if (!m_Tasks.ContainsKey(taskHandle))
                        continue;

                    CoroutineTask task = m_Tasks[taskHandle];

                    if (task.Paused)
                        continue;

                    // A task that last yielded a Unity YieldInstruction such as WaitForSeconds is
                    // skipped until a host coroutine of its own has waited on it; the other tasks
                    // keep running.
                    if (task.Waiting)
                        continue;

                    try
                    {
                        // Each pass calls MoveNext once per task and removes finished tasks. Only
                        // a YieldInstruction is handed to Unity; null, a nested IEnumerator or any
                        // other value just means another step on the next pass.
                        if (!task.Enumerator.MoveNext())
                            m_Tasks.Remove(taskHandle);
                        else if (task.Enumerator.Current is YieldInstruction)
                            m_AttachScript.StartCoroutine(Wait(task));
                    }
                    catch (Exception ex)
                    {
                        // The exception is only logged, and the task is not removed here. Each
                        // inner exception's message is appended and its stack trace prepended.
                        Exception tmpex = ex;
                        string errorMsg = string.Format("****   {0}", System.DateTime.Now);
                        errorMsg += tmpex.Message + "\r\n";
                        errorMsg += tmpex.StackTrace;
                        if (tmpex.Source != null && tmpex.Source != String.Empty)
                            errorMsg += "\r\n" + "  Source:" + tmpex.Source + "\r\n";

                        tmpex = tmpex.InnerException;
                        while (tmpex != null)
                        {
                            errorMsg += tmpex.Message + "\r\n";
                            errorMsg = tmpex.StackTrace + "\r\n" + errorMsg;
                            tmpex = tmpex.InnerException;
                        }
                        errorMsg += "\r\n"; 
                        Debuger.LogError (string.Format ("CoroutineManager Run Exception msg = {0}, stackTrace = {1}", ex.Message, errorMsg));
                    }
                }

                // One shared WaitForEndOfFrame is reused, so every pass runs after the frame has
                // rendered.
                yield return m_YieldObject;
            }
        }

        static IEnumerator Wait(CoroutineTask task)
        {
            // Unity waits on the instruction in this separate coroutine. When it ends, Waiting
            // clears and Run steps the task again on its next pass.
            task.Waiting = true;
            yield return task.Enumerator.Current;
            task.Waiting = false;
        }

        static void StartCoroutineInternal(CoroutineTask task, Delegate method)
        {
            task.Method = method;
            task.MethodName = method.Method.Name;
            // Target is kept for StopAllCoroutines. A static method's delegate has a null Target,
            // so StopAllCoroutines(null) removes those tasks.
            task.Target = method.Target;

            m_Tasks.Add(task.HandleID, task);

            PeakTaksCount = System.Math.Max(PeakTaksCount, TaskCount);
        }

        static int GetHandleID(CoroutineTask task)
        {
            return task.GetHashCode();
        }

        public static void Pause(int taskHandleID)
        {
            if (!m_Tasks.ContainsKey(taskHandleID))
                return;

            // Unknown handles are ignored here, in Resume and in Stop.
            m_Tasks[taskHandleID].Paused = true;
        }

        public static void Resume(int taskHandleID)
        {
            if (!m_Tasks.ContainsKey(taskHandleID))
                return;

            m_Tasks[taskHandleID].Paused = false;
        }

        public static void Stop(int taskHandleID)
        {
            m_Tasks.Remove(taskHandleID);
        }

        public static void StopAllCoroutines(object Target)
        {
            int[] handleIDs = (new int[m_Tasks.Count]);
            m_Tasks.Keys.CopyTo(handleIDs, 0);
            for (int i = 0; i < handleIDs.Length; ++i)
            {
                int taskHandle = handleIDs[i];
                CoroutineTask task = m_Tasks[taskHandle];
                if (task.Target == Target)
                    m_Tasks.Remove(task.HandleID);
            }
        }

        public static int StartCoroutine(RoutineMethod method)
        {
            // Calling method only creates the enumerator. An iterator body first runs at the
            // task's first MoveNext in Run, which needs the loop started by Initialization.
            CoroutineTask task = (new CoroutineTask(method()));
            StartCoroutineInternal(task, method);
            return task.HandleID;
        }

        public static int StartCoroutine<T1>(RoutineMethod<T1> method, T1 arg1)
        {
            CoroutineTask task = (new CoroutineTask(method(arg1)));
            StartCoroutineInternal(task, method);
            return task.HandleID;
        }

        public static int StartCoroutine<T1, T2>(RoutineMethod<T1, T2> method, T1 arg1, T2 arg2)
        {
            CoroutineTask task = (new CoroutineTask(method(arg1, arg2)));
            StartCoroutineInternal(task, method);
            return task.HandleID;
        }

        public static int StartCoroutine<T1, T2, T3, T4>(RoutineMethod<T1, T2, T3, T4> method, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            CoroutineTask task = (new CoroutineTask(method(arg1, arg2, arg3, arg4)));
            StartCoroutineInternal(task, method);
            return task.HandleID;
        }

        void OnDestroy()
        {
            // This runs for any destroyed instance, not only the host, and stops Run and drops all
            // tasks.
            Running = false;
            m_Tasks.Clear();
        }
    }
}
