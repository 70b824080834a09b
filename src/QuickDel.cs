/*
 * Destroys its own GameObject once LuaManager reports bInit as true. A coroutine started in Start
 * checks every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using Firefly.Core.Utility;

public class QuickDel : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(SwitchPanel());
    }

    IEnumerator SwitchPanel()
    {
        // If bInit is already true, the object is destroyed on the first run without waiting.
        while (!Singleton<LuaManager>.Instance.bInit)
        {
            yield return new WaitForSeconds(0.1f);
        }
        Destroy(gameObject);
    }

    void Update()
    {

    }
}
