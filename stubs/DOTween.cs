// Stand-in for DG.Tweening's DOTweenAnimation: nothing is drawn; a played tween completes after its
// duration in game time and then fires onComplete once.
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        internal double endsAt = -1;

        public float duration = 0.3f;
        public UnityEvent onComplete = new UnityEvent();

        /// <summary>Starts the tween unless it is already running.</summary>
        public void DOPlay()
        {
            if (endsAt < 0) DORestart();
        }

        public void DORestart()
        {
            endsAt = Time.now + duration;
            Engine.Play(this);
        }
    }
}
