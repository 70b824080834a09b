/*
 * Keeps this object alive across scene loads and subscribes to the game client's Enter and Exit
 * events. On Enter it sets up crash reporting and ads, shows the login panel, initialises Lua and
 * runs the main client script.
 */
using UnityEngine;
using Firefly.Unity;
using Firefly.Unity.Stage;
using Firefly.Unity.UI;
using Firefly.Unity.Utility;
using Firefly.Core.Utility;

public class Startup :MonoBehaviour {

	// Use this for initialization
	void Awake () {
        GameObject.DontDestroyOnLoad(this);
    }
    private void Start()
    {
        // 游戏的启动函数
        SingletonBehaviour<GameClient>.Instance.Enter += OnEnter;
        SingletonBehaviour<GameClient>.Instance.Exit += OnExit;
    }
    void OnExit()
    {
    }
    void OnEnter()
    {
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");  //bugly
        //广告
        AdManager.Instance.Init();
     
        //启动lua
        UIEngine.Instance.ShowPanel<LoginPanel>("ui/LoginPanel");
        LuaManager.Instance.Init();
        
        // This runs after Init so that the loader is registered and the language files are loaded.
        LuaManager.Instance.DoFile("client_lua.lua");
    }
}
