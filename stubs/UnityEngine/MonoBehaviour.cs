// Stand-in for the Unity engine: the base of the game's scripts, with coroutines that run at once.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Guards against a coroutine that never ends (there are no frames to spread it over).
        private const int MaxCoroutineSteps = 100000;

        /// <summary>
        /// Runs the routine through to its end right away, including routines it yields; waits
        /// such as WaitForSeconds do not wait.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new ArgumentNullException(nameof(routine));
            }
            Run(routine);
            return new Coroutine();
        }

        private void Run(IEnumerator routine)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(routine);
            int steps = 0;
            while (stack.Count > 0 && !IsGone())
            {
                if (++steps > MaxCoroutineSteps)
                {
                    Debug.LogWarning("Coroutine on '" + name + "' stopped after " + MaxCoroutineSteps + " steps.");
                    return;
                }
                IEnumerator current = stack.Peek();
                bool more;
                try
                {
                    more = current.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                }
                else if (current.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                }
            }
        }

        private bool IsGone()
        {
            return gameObject != null && gameObject.IsDestroyed;
        }
    }
}
