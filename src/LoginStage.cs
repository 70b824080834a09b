/*
 * A stage that loads the login scene through the asset engine and unloads it again through Unity's
 * scene manager. Each step is polled once per frame until it completes.
 */
using UnityEngine;
using System.Collections;
using Firefly.Unity.Stage;
using Firefly.Unity;
using Firefly.Unity.Asset;

public class LoginStage : StageBase
{

    public override IEnumerator OnLoad()
    {
        bool load_finish = false;
        SingletonEngine<AssetEngine>.Instance.LoadScene("login", (is_done, progress) =>
        {
            load_finish = is_done;
        });
        while (!load_finish)
        {
            yield return null;
        }
    }

    public override IEnumerator OnUnload()
    {
        AsyncOperation oper = UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("login");
        // UnloadSceneAsync returns null when the scene cannot be unloaded, and the null check lets
        // the coroutine end at once in that case.
        while (oper != null && !oper.isDone)
        {
            yield return null;
        }
    }
    public override void OnLoop()
    {
    }
}
