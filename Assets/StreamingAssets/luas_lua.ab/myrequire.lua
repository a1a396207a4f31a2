-- myrequire.lua: runs before main.lua. myrequire(name) loads a module through the game's loader
-- (CustomLuaLoader: only the names listed in ToluaCoreLuaFile.json) and prints why when it cannot.
function myrequire(name)
    local ok, m = pcall(require, name)
    if not ok then
        print("myrequire " .. name .. ": " .. tostring(m))
        return nil
    end
    return m
end
