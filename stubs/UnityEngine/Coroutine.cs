// Stand-in of the Unity engine: coroutines, yield instructions, AsyncOperation. Plain replacement written from the program's callers.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Unlike Unity's CustomYieldInstruction, this class does not implement IEnumerator;
    /// Coroutine.Ready in this stub reads keepWaiting itself.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done, endOfFrame;
        int readyFrame;
        float resumeTime;
        object waitOn;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready
        {
            get
            {
                if (PlayerHost.frameCount < readyFrame || PlayerHost.gameTime < resumeTime)
                {
                    return false;
                }
                if (waitOn is Coroutine c)
                {
                    return c.done;
                }
                if (waitOn is AsyncOperation op)
                {
                    return op.isDone;
                }
                if (waitOn is CustomYieldInstruction y)
                {
                    return !y.keepWaiting;
                }
                return true;
            }
        }

        internal void Resume()
        {
            waitOn = null;
            resumeTime = 0;
            endOfFrame = false;
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                done = true;
                return;
            }
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                done = true;
                PlayerHost.Report(e);
                return;
            }
            object y = routine.Current;
            readyFrame = PlayerHost.frameCount + 1;
            if (y is WaitForSeconds w)
            {
                resumeTime = PlayerHost.gameTime + w.seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                endOfFrame = true;
            }
            else if (y is IEnumerator e)
            {
                waitOn = owner.StartCoroutine(e);
            }
            else
            {
                waitOn = y;
            }
        }
    }
}
