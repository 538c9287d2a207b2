// Stand-in for the Godot engine: its output calls. Rich text is written without its BBCode tags.
using System;
using System.Text.RegularExpressions;

namespace Godot
{
    public static class GD
    {
        public static void PrintRich(string what) => Console.WriteLine(Regex.Replace(what, @"\[/?[a-z]+(=[^\]]*)?\]", ""));
        public static void PushWarning(string message) => Console.Error.WriteLine("WARNING: " + message);
        public static void PushError(string message) => Console.Error.WriteLine("ERROR: " + message);
    }
}
