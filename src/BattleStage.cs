/*
 * A stage whose load and unload coroutines each finish after one frame, and whose per-frame loop
 * does nothing.
 */
using UnityEngine;
using System.Collections;
using Firefly.Unity.Stage;
using Firefly.Unity;
using Firefly.Unity.Asset;

public class BattleStage : StageBase {

    public override IEnumerator OnLoad()
    {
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
