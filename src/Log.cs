/// <summary>
/// An empty class: it has no members, and no logging is done here.
/// </summary>
public class Log
{

}
