-- 中文语言表
Language = {
    language_loaded = "语言文件 zh_CN 已加载",
    client_loaded = "client_lua 已加载, 进入登录阶段",
    ad_reward = "获得广告奖励",
}
print(Language.language_loaded)
