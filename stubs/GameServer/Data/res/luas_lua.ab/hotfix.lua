-- 资源更新 1.0.0_2: the hot-update copy of the Lua bundle gets this file; nothing requires it yet.
return { resVer = "1.0.0_2" }
