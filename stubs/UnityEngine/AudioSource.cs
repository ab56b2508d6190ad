// Stand-in for the Unity engine: a sound player that plays nothing but remembers being played.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        private bool playing;
        private int plays;

        public bool isPlaying
        {
            get { return playing; }
        }

        public int playCount
        {
            get { return plays; }
        }

        public void Play()
        {
            playing = true;
            plays++;
        }
    }
}
