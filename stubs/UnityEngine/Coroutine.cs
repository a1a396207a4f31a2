// Stand-in for UnityEngine (Unity engine): a running coroutine (a stack of nested IEnumerators) stepped by Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        readonly IEnumerator root;
        internal bool done;
        object wait;
        int yieldFrame, endFrame;
        double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            root = routine;
            stack.Push(routine);
        }

        /// <summary>True when the wait is over in the given phase of the frame.</summary>
        internal bool Ready(bool endPhase)
        {
            if (wait is WaitForEndOfFrame) return endPhase && Time.frameCount >= endFrame;
            if (endPhase || Time.frameCount <= yieldFrame) return false;
            switch (wait)
            {
                case WaitForSeconds _: return Time.timeAsDouble >= resumeTime;
                case AsyncOperation op: return op.isDone;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        /// <summary>Runs the coroutine up to its next yield.</summary>
        internal void Step()
        {
            try
            {
                while (stack.Count > 0)
                {
                    if (done || !Object.Alive(owner) || !owner.gameObject.activeInHierarchy) { done = true; return; }
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext()) { stack.Pop(); continue; }
                    object cur = top.Current;
                    if (cur is IEnumerator nested) { stack.Push(nested); continue; }
                    wait = cur;
                    yieldFrame = Time.frameCount;
                    endFrame = Host.beforeEndOfFrame ? Time.frameCount : Time.frameCount + 1;
                    if (cur is WaitForSeconds w) resumeTime = Time.timeAsDouble + w.seconds;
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
