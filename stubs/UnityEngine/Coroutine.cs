// Stand-in for UnityEngine (Unity engine): a running coroutine stepped by Host; it may wait for seconds of
// game time, the end of the frame, or (any other yield) the next frame.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        object wait;
        int yieldFrame, endFrame;
        double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>True when the wait is over in the given phase of the frame.</summary>
        internal bool Ready(bool endPhase)
        {
            if (wait is WaitForEndOfFrame) return endPhase && Time.frameCount >= endFrame;
            if (endPhase || Time.frameCount <= yieldFrame) return false;
            return wait is not WaitForSeconds || Time.now >= resumeTime;
        }

        /// <summary>Runs the coroutine up to its next yield.</summary>
        internal void Step()
        {
            try
            {
                if (!done && Object.Alive(owner) && owner.gameObject.activeInHierarchy && routine.MoveNext())
                {
                    wait = routine.Current;
                    yieldFrame = Time.frameCount;
                    endFrame = Host.beforeEndOfFrame ? Time.frameCount : Time.frameCount + 1;
                    if (wait is WaitForSeconds w) resumeTime = Time.now + w.seconds;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            done = true;
        }
    }
}
