/*
 * Holds a Lua callback and calls it when this object is destroyed, whether through DestroyObj or
 * any other way.
 */
using UnityEngine;
using XLua;
public class PopMessageController : MonoBehaviour {
    private LuaFunction callback;
    public void OnDestroy()
    {
        if (callback != null)
        {
            callback.Call();
        }
    }
    public void SetCb(LuaFunction cb)
    {
        callback = cb;
    }
    public void DestroyObj()
    {
        Destroy(this.gameObject);
    }
}
