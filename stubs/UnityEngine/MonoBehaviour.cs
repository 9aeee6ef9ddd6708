// Stand-in for UnityEngine.MonoBehaviour (the Unity engine can't be had here): coroutines (by IEnumerator and by
// name) and Invoke timers by method name, run by EngineLoop; messages (Awake, Start, Update...) are found by reflection.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value) =>
            EngineLoop.StartRoutine(this, (IEnumerator)EngineLoop.Method(GetType(), methodName, value != null ? 1 : 0)?.Invoke(this, value != null ? new[] { value } : null), methodName);
        public void StopCoroutine(IEnumerator routine) => EngineLoop.StopRoutines(this, c => c.m_root == routine);
        public void StopCoroutine(Coroutine routine) => EngineLoop.StopRoutines(this, c => c == routine);
        public void StopCoroutine(string methodName) => EngineLoop.StopRoutines(this, c => c.m_method == methodName);
        public void StopAllCoroutines() => EngineLoop.StopRoutines(this, c => true);

        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineLoop.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelInvokes(this, methodName);
        public bool IsInvoking() => EngineLoop.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => EngineLoop.IsInvoking(this, methodName);

        /// <summary>
        /// Unity's print goes through Debug.Log; this stub only writes the message to standard
        /// error.
        /// </summary>
        public static void print(object message) => System.Console.Error.WriteLine(message);
    }
}
