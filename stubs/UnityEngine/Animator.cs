// Stand-in for the Unity engine (UnityEngine): Animator. Plain: it keeps its parameters and a current state that Play sets; no state machine runs.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        // Seconds of scaled time spent in the state (a 1 s clip); it keeps growing as the loops count up.
        public float normalizedTime { get; }

        public bool IsName(string name) => !string.IsNullOrEmpty(state) && state == name;
    }

    public sealed class Animator : Behaviour
    {
        private Dictionary<int, int> ints = new Dictionary<int, int>();
        private Dictionary<int, bool> bools = new Dictionary<int, bool>();
        private string state = "";
        private double stateTime;

        // FNV-1a over the UTF-8 bytes: stable from run to run.
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                hash = (hash ^ b) * 16777619;
            }
            return (int)hash;
        }

        public void SetInteger(string name, int value) => ints[StringToHash(name)] = value;
        public int GetInteger(string name) => ints.TryGetValue(StringToHash(name), out int v) ? v : 0;
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetBool(int id, bool value) => bools[id] = value;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => bools.TryGetValue(id, out bool v) && v;

        public void Play(string stateName)
        {
            state = stateName ?? "";
            stateTime = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, (float)stateTime);

        internal void Advance(double scaledSeconds) => stateTime += scaledSeconds;

        internal override void AfterClone()
        {
            base.AfterClone();
            ints = new Dictionary<int, int>(ints);
            bools = new Dictionary<int, bool>(bools);
        }
    }
}
