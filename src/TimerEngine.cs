/*
 * Runs Lua callbacks on timers, each as a coroutine on this engine. NewTimer returns the coroutine
 * handle, which RemoveTimer passes to StopCoroutine. The engine's own startup and shutdown steps
 * end at once.
 */
using System.Collections;
using Firefly.Unity;
using UnityEngine;
using XLua;


/// <summary>
/// 时钟引擎
/// </summary>
public class TimerEngine : SingletonEngine<TimerEngine>, IEngine
{
    public Coroutine NewTimer(LuaFunction func, float time,bool loop)
    {
       return StartCoroutine(TimerCoroutine(func,time,loop));
    }
    /// <summary>
    /// The first call comes after one full wait, and with loop set the call repeats every time
    /// seconds. Exceptions from the callback are logged, so a failing callback does not stop a
    /// looping timer.
    /// </summary>
    private IEnumerator TimerCoroutine(LuaFunction func,float time,bool loop)
    {
        while (true)
        {
            yield return new WaitForSeconds(time);
            try
            {
                func.Call();
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
            if (loop == false)
            {
                break;
            }
        }
    }
    /// <summary>
    /// 引擎关闭
    /// </summary>
    protected override IEnumerator Shutdown()
    {
        yield break;
    }

    /// <summary>
    /// 引擎开启
    /// </summary>
    protected override IEnumerator Startup()
    {
        yield break;
    }
    public void RemoveTimer(Coroutine timer)
    {
        StopCoroutine(timer);
    }
    /// <summary>
    /// Both explicit interface members simply forward to the base class's state.
    /// </summary>
    bool IEngine.LoadFinsh
    {
        get { return base.LoadFinsh; }
    }

    bool IEngine.Running
    {
        get
        {
            return base.Running;
        }
        set
        {
            base.Running = value;
        }
    }
}
