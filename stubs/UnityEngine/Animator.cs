// Stand-in for Unity's Animator: the animations are art, so it only keeps the state it was told to play.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string state;

        public void Play(string stateName) { state = stateName; }
        public void Stop() { state = null; }
    }
}
