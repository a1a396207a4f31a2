print("require listed: " .. require "listed")
