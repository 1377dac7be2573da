// Stand-in for Unity's audio: AudioClip (a blank placeholder with a name), AudioSource (keeps its clip
// and loop flag; playing logs a line, nothing is heard) and AudioListener.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        AudioClip() { }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        public void Play() => Debug.Log("(audio) play " + Name(clip) + (loop ? " (loop)" : ""));
        public void PlayOneShot(AudioClip clip) => Debug.Log("(audio) play once " + Name(clip));
        public void Stop() => Debug.Log("(audio) stop");

        static string Name(AudioClip c) => c == null ? "nothing" : "'" + c.name + "'";
    }

    public sealed class AudioListener : Behaviour
    {
    }
}
