// Stand-in for UnityEngine's Animator, RuntimeAnimatorController, StateMachineBehaviour and AnimatorStateInfo (the
// Unity engine can't be had here). Controllers hold no state graph: a state is played by name (Play, or a trigger,
// which enters the state of its name; enabling or a new controller restarts the default state ""), runs the
// controller's clip of that name or a blank one at Time.deltaTime * speed, and fires its events (see AnimationClip);
// GetCurrentAnimatorStateInfo(...).IsName tells the playing state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        // A blank controller (its asset is missing) lists four unnamed clips, enough for the callers that index them.
        [NonSerialized] internal readonly AnimationClip[] m_clips = { new AnimationClip(), new AnimationClip(), new AnimationClip(), new AnimationClip() };
        public AnimationClip[] animationClips => m_clips;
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

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set { m_Controller = value; Enter("", 0); }
        }

        public void Play(string stateName) => Enter(stateName, 0);
        public void Play(string stateName, int layer, float normalizedTime) => Enter(stateName, float.IsInfinity(normalizedTime) ? 0 : normalizedTime);
        public void Play(int stateNameHash) => Enter("", 0);
        public void PlayInFixedTime(int stateNameHash) => Enter("", 0);
        public void PlayInFixedTime(string stateName) => Enter(stateName, 0);
        public void SetTrigger(string name) => Enter(name, 0);
        // Other parameters only steer the missing state graph.
        public void SetInteger(string name, int value) { }
        public void SetBool(string name, bool value) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { m_name = m_run.playing ? m_run.clip?.name : null };

        void Enter(string state, float normalizedTime)
        {
            m_run.clip = m_Controller == null ? null : m_Controller.m_clips.FirstOrDefault(c => c.name == state) ?? new AnimationClip { name = state };
            if (m_run.clip == null) { m_run.Stop(); return; }
            m_run.Start(normalizedTime * m_run.clip.length);
        }

        void OnEnable() { s_on.Add(this); Enter("", 0); }
        void OnDisable() => s_on.Remove(this);

        void Advance()
        {
            if (!this) { s_on.Remove(this); return; }
            m_run.Advance(Time.deltaTime * speed, this);
        }
    }
}
