using System;

namespace YAXLib;

/// <summary>
///     Gives the name of the XML element that a class or property is read from.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
public class YAXSerializeAs : Attribute
{
    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="serializeAs">The element name.</param>
    public YAXSerializeAs(string serializeAs)
    {
        // Without this attribute the member's own name is used, and element names match case
        // exactly.
        SerializeAs = serializeAs;
    }

    /// <summary>
    ///     The element name.
    /// </summary>
    public string SerializeAs { get; }
}
