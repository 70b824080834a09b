/*
 * A panel that, when shown, starts a coroutine through the main-thread dispatcher and destroys
 * itself once the Lua manager has finished initialising.
 */
using System.Collections;
using UnityEngine;
using Firefly.Unity.UI;
using Firefly.Core.Utility;
using UniRx;

public class LoginPanel :PanelBase
{
    protected override void OnCreate()
    {

    }
    protected override void OnDestroy()
    {

    }
    protected override void OnShow()
    {
        MainThreadDispatcher.SendStartCoroutine(SwitchPanel());
    }

    private IEnumerator SwitchPanel()
    {
        while (!Singleton<LuaManager>.Instance.bInit)
        {
            // The init flag is checked every 0.1 seconds rather than every frame.
            yield return new WaitForSeconds(0.1f);
        }
        UIEngine.Instance.DestroyPanel(this);
    }

    protected override void OnHide()
    {
    }

}
