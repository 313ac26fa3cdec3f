// Stand-in for DOTween Pro's DOTweenAnimation (DG.Tweening): no tween is drawn here; it keeps which way it last played.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public bool hasOnComplete;
        public bool playedForward;

        public void DOPlayForward() => playedForward = true;
        public void DOPlayBackwards() => playedForward = false;
        public void DORestart(bool includeDelay) => playedForward = true;
    }
}
