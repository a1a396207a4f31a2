// Stand-in for tolua (LuaInterface): the default loader, reading "<name>.lua" from the search paths.
namespace LuaInterface
{
    public class LuaResLoader : LuaFileUtils
    {
    }
}
