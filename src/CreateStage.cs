/*
 * A stage whose load coroutine asks the asset engine to load the lobby scene and waits until
 * loading reports done.
 */
using UnityEngine;
using System.Collections;
using Firefly.Unity.Stage;
using Firefly.Unity;
using Firefly.Unity.Asset;
using XLua;
using Firefly.Unity.UI;

public class CreateStage : StageBase
{
    
    public override IEnumerator OnLoad()
    {
        //加载场景
        bool load_finish = false;
        SingletonEngine<AssetEngine>.Instance.LoadScene("lobby", (is_done, progress) =>
        {
            // The callback only records completion and ignores progress. The loop below checks
            // this flag once per frame.
            load_finish = is_done;
        });
        while (!load_finish)
        {
            yield return null;
        }
        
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
