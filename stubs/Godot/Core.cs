// Stand-in for the Godot engine: the object, Variant and attribute types that the game's scripts
// and their generated halves name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Godot
{
    /// <summary>
    /// Two StringNames made from the same text are not equal here, since no equality is defined,
    /// unlike Godot's StringName, which compares by value.
    /// </summary>
    public sealed class StringName
    {
        private readonly string _name;

        private StringName(string name) => _name = name;

        public static implicit operator StringName(string from) => new StringName(from);

        public override string ToString() => _name;
    }

    public struct Variant
    {
        public enum Type { Nil, Bool, Int, Float, Vector2, Object, Array }

        private object _value;

        public static Variant From<T>(T from) => new Variant { _value = from };
        public static Variant CreateFrom(GodotObject[] from) => new Variant { _value = from };

        /// <summary>
        /// As is a plain cast here, so asking for a type other than the stored one, such as float
        /// from a stored int, throws, where Godot's Variant.As converts.
        /// </summary>
        public T As<T>() => (T)_value;
        public T[] AsGodotObjectArray<T>() where T : GodotObject => Array.ConvertAll((GodotObject[])_value, item => (T)item);
    }

    public class GodotObject
    {
        public class MethodName { }
        public class PropertyName { }
        public class SignalName { }

        // Sets the field or property of that name, as the scene loader fills a script's exports.
        public void Set(StringName property, Variant value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (System.Type type = GetType(); type != null; type = type.BaseType)
            {
                if (type.GetField(property.ToString(), flags) is FieldInfo field)
                {
                    field.SetValue(this, value.As<object>());
                    return;
                }
                if (type.GetProperty(property.ToString(), flags) is System.Reflection.PropertyInfo prop)
                {
                    prop.SetValue(this, value.As<object>());
                    return;
                }
            }
        }

        protected virtual void SaveGodotObjectData(Bridge.GodotSerializationInfo info) { }
        protected virtual void RestoreGodotObjectData(Bridge.GodotSerializationInfo info) { }
    }

    public enum PropertyHint { None, NodeType, TypeString, ResourceType, Enum }

    [Flags]
    public enum PropertyUsageFlags { Default = 6, Group = 64, ScriptVariable = 4096 }

    public enum MethodFlags { Normal = 1 }

    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(PropertyHint hint = PropertyHint.None, string hintString = "") { }
    }

    public sealed class ExportGroupAttribute : Attribute
    {
        public ExportGroupAttribute(string name, string prefix = "") { }
    }

    public sealed class GlobalClassAttribute : Attribute { }

    public sealed class ScriptPathAttribute : Attribute
    {
        public ScriptPathAttribute(string path) { }
    }
}

namespace Godot.Bridge
{
    public readonly struct MethodInfo(StringName name, PropertyInfo returnVal, MethodFlags flags,
        List<PropertyInfo> arguments, List<Variant> defaultArguments);

    public readonly struct PropertyInfo(Variant.Type type, StringName name, PropertyHint hint, string hintString,
        PropertyUsageFlags usage, bool exported);

    public sealed class GodotSerializationInfo
    {
        private readonly Dictionary<string, Variant> _properties = new Dictionary<string, Variant>();

        public void AddProperty(StringName name, Variant value) => _properties[name.ToString()] = value;
        public bool TryGetProperty(StringName name, out Variant value) => _properties.TryGetValue(name.ToString(), out value);
    }
}

namespace Godot.Collections
{
    // Godot's collection types: the scripts only name the namespace.
    internal static class Marker { }
}
