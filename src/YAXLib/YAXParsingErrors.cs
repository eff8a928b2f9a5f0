using System;
using System.Collections.Generic;
using YAXLib.Enums;

namespace YAXLib;

/// <summary>
///     The errors found while deserializing, each with its kind.
/// </summary>
public class YAXParsingErrors
{
    /// <summary>
    /// Kept in the order found; LogError prints them in this order.
    /// </summary>
    private readonly List<KeyValuePair<Exception, YAXExceptionTypes>> _errors = new();

    /// <summary>
    ///     The number of errors.
    /// </summary>
    public int Count => _errors.Count;

    /// <summary>
    ///     The error at <paramref name="index" /> and its kind.
    /// </summary>
    public KeyValuePair<Exception, YAXExceptionTypes> this[int index] => _errors[index];

    /// <summary>
    /// Internal so only the serializer records errors; callers can only count and read them.
    /// </summary>
    internal void Add(Exception error, YAXExceptionTypes type)
    {
        _errors.Add(new KeyValuePair<Exception, YAXExceptionTypes>(error, type));
    }
}
