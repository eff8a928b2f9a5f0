using System;

namespace YAXLib.Enums;

/// <summary>
///     Flags for writing XML.
/// </summary>
[Flags]
public enum YAXSerializationOptions
{
    /// <summary>
    ///     Null objects are written too.
    /// </summary>
    SerializeNullObjects = 1,

    /// <summary>
    ///     Properties with no setter are not written.
    /// </summary>
    DontSerializePropertiesWithNoSetter = 2
}
