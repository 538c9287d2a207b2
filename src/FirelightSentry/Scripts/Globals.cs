/// <summary>
/// An empty static class with no members or state.
/// </summary>
public static class Globals
{
}
