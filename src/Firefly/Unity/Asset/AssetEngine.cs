using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Firefly.Unity.Asset
{
    public class AssetEngine : SingletonEngine<AssetEngine>, IEngine
    {
        /// <summary>
        /// Loads the scene beside those already loaded. The callback gets (false, progress) each
        /// frame until it is loaded, then (true, 1).
        /// </summary>
        public void LoadScene(string sceneName, Action<bool, float> callback)
        {
            StartCoroutine(LoadSceneAsync(sceneName, callback));
        }

        private IEnumerator LoadSceneAsync(string sceneName, Action<bool, float> callback)
        {
            AsyncOperation oper = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            while (!oper.isDone)
            {
                callback(false, oper.progress);
                yield return null;
            }
            Debug.Log("Scene loaded: " + sceneName);
            callback(true, 1f);
        }

        protected override IEnumerator Startup()
        {
            yield break;
        }

        protected override IEnumerator Shutdown()
        {
            yield break;
        }
    }
}
