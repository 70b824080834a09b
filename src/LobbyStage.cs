/*
 * A stage whose load coroutine asks the asset engine to load the lobby scene and polls once per
 * frame until it is done.
 */
using UnityEngine;
using System.Collections;
using Firefly.Unity.Stage;
using Firefly.Unity;
using Firefly.Unity.Asset;
using XLua;
using Firefly.Unity.UI;

public class LobbyStage : StageBase {
    
    public override IEnumerator OnLoad()
    {
        bool load_finish = false;
        SingletonEngine<AssetEngine>.Instance.LoadScene("lobby", (is_done, progress) =>
        {
            load_finish = is_done;
        });
        while (!load_finish)
        {
            yield return null;
        }
        // One more frame passes after the scene reports done, before the load coroutine ends.
        yield return null;
    }

    public override IEnumerator OnUnload()
    {
        yield return null;
    }
    public override void OnLoop()
    {
    }
}
