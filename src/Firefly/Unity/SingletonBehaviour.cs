using System.Collections;
using UnityEngine;

namespace Firefly.Unity
{
    /// <summary>
    /// A behaviour with one instance: Instance finds it in the scene, or makes an object for it named
    /// after the class. The object is kept across scene loads.
    /// </summary>
    public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return instance;
            }
        }

        public virtual void Awake()
        {
            if (instance == null)
            {
                instance = (T)this;
            }
            DontDestroyOnLoad(gameObject);
        }
    }

    public interface IEngine
    {
        bool LoadFinsh { get; }
        bool Running { get; set; }
    }

    /// <summary>
    /// An engine runs its Startup coroutine from its first frame and is loaded when that ends.
    /// GameClient sets it running; on quit it stops running and runs Shutdown.
    /// </summary>
    public abstract class SingletonEngine<T> : SingletonBehaviour<T> where T : SingletonEngine<T>
    {
        public bool LoadFinsh { get; private set; }
        public bool Running { get; set; }

        private IEnumerator Start()
        {
            yield return StartCoroutine(Startup());
            LoadFinsh = true;
        }

        private void OnApplicationQuit()
        {
            Running = false;
            StartCoroutine(Shutdown());
        }

        protected abstract IEnumerator Startup();

        protected abstract IEnumerator Shutdown();
    }
}
