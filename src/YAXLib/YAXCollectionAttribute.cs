using System;

namespace YAXLib;

/// <summary>
///     Tells how the items of a collection property are laid out in XML.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class YAXCollection : Attribute
{
    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="serializationType">How the items are laid out.</param>
    public YAXCollection(YAXCollectionSerializationTypes serializationType)
    {
        // Only RecursiveWithNoContainingElement on an array property changes reading; otherwise
        // items come from the property's own element.
        SerializationType = serializationType;
    }

    /// <summary>
    ///     How the items are laid out.
    /// </summary>
    public YAXCollectionSerializationTypes SerializationType { get; }
}
