/// <summary>
/// Lua 全局函数名: every name C# calls through EventManager.CallLuaFunc. GameInit.InitGame registers
/// each constant here as the Lua function of the same name.
/// </summary>
public class EventNames
{
    /// <summary>
    /// Lua receives the string value, not the C# constant name. A constant can be renamed freely as
    /// long as its string still equals the Lua function's name; if the string changes, C# calls a
    /// Lua name that does not exist.
    /// </summary>
    public const string update_game = "update_game";
    public const string callback_on_application_pause = "callback_on_application_pause";
    public const string callback_on_application_focus = "callback_on_application_focus";
    public const string callback_load_video = "callback_load_video";
    public const string callback_play_video = "callback_play_video";
    public const string callback_mobile_platforms_sdk_event_message = "callback_mobile_platforms_sdk_event_message";
    /// <summary>
    /// Six collision callbacks follow, one for each pair of colliding kinds. Each pair calls its
    /// own Lua function rather than sharing one handler.
    /// </summary>
    public const string callback_bullet_ground_or_wall_collision = "callback_bullet_ground_or_wall_collision";
    public const string callback_bullet_member_collision = "callback_bullet_member_collision";
    public const string callback_bullet_obstacle_collision = "callback_bullet_obstacle_collision";
    public const string callback_member_member_collision = "callback_member_member_collision";
    public const string callback_member_obstacle_collision = "callback_member_obstacle_collision";
    public const string callback_weapon_member_collision = "callback_weapon_member_collision";
}
