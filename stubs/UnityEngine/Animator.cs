// Stand-in for UnityEngine's Animator, RuntimeAnimatorController, StateMachineBehaviour and AnimatorStateInfo (the
// Unity engine can't be had here). A state is played by name (Play, or a trigger, which enters the state of its name;
// enabling or a new controller restarts the default state), runs the controller's clip of that name or a blank one at
// Time.deltaTime * speed, and fires its events (see AnimationClip); GetCurrentAnimatorStateInfo(...).IsName tells the
// playing state. A controller whose asset is missing holds no state graph; one whose graph ships as src/Resources/<path>.controller.json (Resources.Load) has, in the fields of the
// engine's controller asset: "m_DefaultState", and "m_States" by name, each with its "m_StateMachineBehaviours" (a list
// of {"<class>": {its fields}}; each Animator gets its own, whose OnStateEnter runs as the state is entered) and its
// "m_Transitions" (a list of {"m_DstState", "m_Conditions": {"<int or bool parameter>": value, ...} all equal,
// "m_HasExitTime": the state's clip has played once}); each frame the first transition of the state that holds is taken.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        // A blank controller (its asset is missing) lists four unnamed clips, enough for the callers that index them.
        [NonSerialized] internal readonly AnimationClip[] m_clips = { new AnimationClip(), new AnimationClip(), new AnimationClip(), new AnimationClip() };
        public AnimationClip[] animationClips => m_clips;

        [NonSerialized] internal string m_DefaultState = "";
        [NonSerialized] internal JObject m_States;

        internal static RuntimeAnimatorController Load(string name, string json)
        {
            var data = JObject.Parse(json);
            return new RuntimeAnimatorController { name = name, m_DefaultState = (string)data["m_DefaultState"], m_States = (JObject)data["m_States"] };
        }

        // The state a transition of this one leads to now, if any.
        internal string Next(string state, bool played, Dictionary<string, int> values)
        {
            var transitions = m_States?[state]?["m_Transitions"];
            if (transitions == null) return null;
            foreach (var t in transitions)
            {
                if ((bool?)t["m_HasExitTime"] == true && !played) continue;
                var when = (JObject)t["m_Conditions"];
                if (when == null || when.Properties().All(c => values.GetValueOrDefault(c.Name) == (c.Value.Type == JTokenType.Boolean ? ((bool)c.Value ? 1 : 0) : (int)c.Value)))
                    return (string)t["m_DstState"];
            }
            return null;
        }

        // A state's behaviours, new for each Animator.
        internal StateMachineBehaviour[] Behaviours(string state)
        {
            var list = m_States?[state]?["m_StateMachineBehaviours"];
            if (list == null) return Array.Empty<StateMachineBehaviour>();
            return list.SelectMany(b => ((JObject)b).Properties()).Select(p =>
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(x => x.Name == p.Name && typeof(StateMachineBehaviour).IsAssignableFrom(x));
                var behaviour = (StateMachineBehaviour)ScriptableObject.CreateInstance(type);
                JsonConvert.PopulateObject(p.Value.ToString(), behaviour, Resources.Json);
                return behaviour;
            }).ToArray();
        }
    }

    public struct AnimatorStateInfo
    {
        internal string m_name;
        public bool IsName(string name) => m_name == name;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class Animator : Behaviour
    {
        static readonly List<Animator> s_on = new List<Animator>();
        static Animator() { EngineLoop.Tick += () => { foreach (var a in s_on.ToArray()) a.Advance(); }; }

        [SerializeField] RuntimeAnimatorController m_Controller;
        [NonSerialized] readonly ClipRun m_run = new ClipRun();
        [NonSerialized] readonly Dictionary<string, int> m_values = new Dictionary<string, int>();
        [NonSerialized] readonly Dictionary<string, StateMachineBehaviour[]> m_behaviours = new Dictionary<string, StateMachineBehaviour[]>();
        [NonSerialized] string m_state = "";

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set { m_Controller = value; m_behaviours.Clear(); Enter("", 0); }
        }

        public void Play(string stateName) => Enter(stateName, 0);
        public void Play(string stateName, int layer, float normalizedTime) => Enter(stateName, float.IsInfinity(normalizedTime) ? 0 : normalizedTime);
        public void Play(int stateNameHash) => Enter("", 0);
        public void PlayInFixedTime(int stateNameHash) => Enter("", 0);
        public void PlayInFixedTime(string stateName) => Enter(stateName, 0);
        public void SetTrigger(string name) => Enter(name, 0);
        // Parameters steer the state graph, where the controller has one.
        public void SetInteger(string name, int value) => m_values[name] = value;
        public void SetBool(string name, bool value) => m_values[name] = value ? 1 : 0;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { m_name = m_run.playing ? m_run.clip?.name : null };

        void Enter(string state, float normalizedTime)
        {
            if (state == "" && m_Controller != null) state = m_Controller.m_DefaultState;
            m_state = state;
            m_run.clip = m_Controller == null ? null : m_Controller.m_clips.FirstOrDefault(c => c.name == state) ?? new AnimationClip { name = state };
            if (m_run.clip == null) { m_run.Stop(); return; }
            m_run.Start(normalizedTime * m_run.clip.length);
            if (m_Controller.m_States == null) return;
            if (!m_behaviours.TryGetValue(state, out var behaviours)) m_behaviours[state] = behaviours = m_Controller.Behaviours(state);
            foreach (var b in behaviours) b.OnStateEnter(this, default, 0);
        }

        void OnEnable() { s_on.Add(this); Enter("", 0); }
        void OnDisable() => s_on.Remove(this);

        void Advance()
        {
            if (!this) { s_on.Remove(this); return; }
            m_run.Advance(Time.deltaTime * speed, this);
            string next = this && m_Controller != null ? m_Controller.Next(m_state, !m_run.playing, m_values) : null;
            if (next != null) Enter(next, 0);
        }
    }
}
