// Stands in for the Unity engine (not the engine itself): an animator that plays the states of
// the controller the host gives it.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string name, tag;
        internal AnimatorStateInfo(string name, string tag) { this.name = name; this.tag = tag; }
        public bool IsName(string name) => this.name == name;
        public bool IsTag(string tag) => this.tag == tag;
    }

    public class Animator : Behaviour
    {
        class State
        {
            public string name, tag;
            public float length;
            public Collider2D[] colliders;
        }

        static readonly State idle = new State { name = "Idle", tag = "", length = float.PositiveInfinity, colliders = new Collider2D[0] };
        readonly List<State> states = new List<State>();
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        State current = idle;
        float entered;

        /// <summary>The controller's part: a state, its tag, its length in seconds and the colliders its animation switches on.</summary>
        public void AddState(string name, string tag, float length, params Collider2D[] colliders) =>
            states.Add(new State { name = name, tag = tag, length = length, colliders = colliders });

        /// <summary>Enters the state of the same name, where there is one.</summary>
        public void SetTrigger(string name)
        {
            var state = name == "Idle" ? idle : states.Find(s => s.name == name);
            if (state == null) return;
            foreach (var c in current.colliders) c.enabled = false;
            current = state;
            entered = Time.time;
            foreach (var c in current.colliders) c.enabled = true;
        }

        void Update()
        {
            if (Time.time - entered >= current.length - 0.001f) SetTrigger("Idle");
        }

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value ? 1f : 0f;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v != 0f;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(current.name, current.tag);

        /// <summary>No transition is ever under way.</summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) => default;
    }
}
