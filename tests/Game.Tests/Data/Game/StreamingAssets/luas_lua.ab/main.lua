local cjson = require "cjson"
print("require secret: " .. select(2, pcall(require, "secret")))
local frames = 0
function init_game(path) print("init_game " .. path .. " " .. GameLoader.New():LoadFileString("game.txt")) end
function update_game() frames = frames + 1 print("update_game " .. frames) end
function callback_on_application_pause(p) print("pause " .. tostring(p)) end
function out_action_file(path) return cjson.encode({ given = path }) end
