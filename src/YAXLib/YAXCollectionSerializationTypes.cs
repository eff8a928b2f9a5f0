namespace YAXLib;

/// <summary>
///     Layouts of a collection's items in XML.
/// </summary>
public enum YAXCollectionSerializationTypes
{
    /// <summary>
    ///     Each item is an element of its own, named after the item class, directly under the parent.
    /// </summary>
    RecursiveWithNoContainingElement
}
