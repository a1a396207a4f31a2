// Stand-in for UnityEngine (Unity engine): script base class with coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Nothing checks whether the GameObject is active here, whereas Unity logs an error and
        /// refuses to start a coroutine on an inactive GameObject.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(FindMessage(GetType(), methodName), null));

        public static void print(object message) => Debug.Log(message);
    }
}
