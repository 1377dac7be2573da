// Stand-in for Unity's animation: Animator, RuntimeAnimatorController, AnimationClip and AnimationCurve.
// Nothing is animated: an Animator keeps the state last played, its speed and its bool parameters; a
// controller is a blank placeholder whose clips are blank placeholders with a plain length, named as the
// scene file (Resources/scene.txt, line `RuntimeAnimatorController.animationClips name...`) gives them.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// The state last played ("#hash" when played by hash) and where in it.
        internal string state;
        internal float normalizedTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController();
        public float speed { get; set; } = 1f;

        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            this.normalizedTime = normalizedTime;
        }

        public void SetBool(string name, bool value) { bools[name] = value; }

        public void StopPlayback() { }
        public void StopRecording() { }

        /// A copy keeps its own parameters.
        internal override void AfterClone() { bools = new Dictionary<string, bool>(bools); }
    }

    public class RuntimeAnimatorController : Object
    {
        internal AnimationClip[] clips;

        internal RuntimeAnimatorController()
        {
            var names = SceneFill.ContentOf(typeof(RuntimeAnimatorController), "animationClips");
            clips = new AnimationClip[names.Length];
            for (int i = 0; i < names.Length; i++) clips[i] = new AnimationClip { name = names[i] };
        }

        public AnimationClip[] animationClips => (AnimationClip[])clips.Clone();
    }

    public sealed class AnimationClip : Object
    {
        internal AnimationClip() { }

        /// In seconds; a blank clip lasts one second.
        public float length { get; set; } = 1f;
    }

    public class AnimationCurve
    {
    }
}
