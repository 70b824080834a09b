// Stand-in for UniRx's MainThreadDispatcher: runs coroutines on one object kept across scene loads.
using System.Collections;
using UnityEngine;

namespace UniRx
{
    public class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        public static void SendStartCoroutine(IEnumerator routine)
        {
            if (instance == null)
            {
                instance = new GameObject("MainThreadDispatcher").AddComponent<MainThreadDispatcher>();
                DontDestroyOnLoad(instance);
            }
            instance.StartCoroutine(routine);
        }
    }
}
