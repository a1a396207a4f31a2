return "logic"
