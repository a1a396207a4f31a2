-- main.lua: the Lua functions C# calls (GameInit.InitGame, EventNames through EventManager, GenActionJson).
local cjson = myrequire "cjson"

game = { path = nil, config = nil, frames = 0 }

function init_game(path)
    game.path = path
    game.config = cjson.decode(GameLoader.New():LoadFileString("game.json"))
    print("init_game " .. path .. " config " .. game.config.name)
end

function update_game()
    game.frames = game.frames + 1
    if game.frames % 60 == 0 then
        print("update_game frame " .. game.frames)
    end
end

function out_action_file(path)
    return cjson.encode({ path = path })
end

local function printer(name)
    _G[name] = function(...)
        local args = {}
        for i = 1, select("#", ...) do args[i] = tostring((select(i, ...))) end
        print(name .. " " .. table.concat(args, " "))
    end
end

for _, name in ipairs({ "callback_on_application_pause", "callback_on_application_focus", "callback_load_video",
    "callback_play_video", "callback_mobile_platforms_sdk_event_message", "callback_bullet_ground_or_wall_collision",
    "callback_bullet_member_collision", "callback_bullet_obstacle_collision", "callback_member_member_collision",
    "callback_member_obstacle_collision", "callback_weapon_member_collision" }) do
    printer(name)
end
