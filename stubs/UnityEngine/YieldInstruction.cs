// Stand-in for the Unity engine: things a coroutine can yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        private readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }

        internal float Seconds
        {
            get { return seconds; }
        }
    }
}
