-- 客户端入口: 进入登录阶段
local UIEngine = CS.Firefly.Unity.UI.UIEngine
local UnityUtil = CS.Firefly.Unity.Utility.UnityUtil

-- AdManager 在激励视频看完后调用
function GetAdReward()
    UIEngine.Instance:PopMsg(Language.ad_reward, UnityUtil.GetColor(255, 215, 0))
end

print(Language.client_loaded)
CS.Firefly.Unity.Stage.StageEngine.Instance:ChangeStage("LoginStage")
