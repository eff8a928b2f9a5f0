using YAXLib.Enums;

namespace YAXLib.Options;

/// <summary>
///     Settings of a <see cref="YAXSerializer" />.
/// </summary>
public class SerializerOptions
{
    /// <summary>
    ///     The kind given to a missing element or a value that does not convert.
    /// </summary>
    public YAXExceptionTypes ExceptionBehavior { get; set; } = YAXExceptionTypes.Error;

    /// <summary>
    ///     Which parsing errors are thrown.
    /// </summary>
    public YAXExceptionHandlingPolicies ExceptionHandlingPolicies { get; set; } = YAXExceptionHandlingPolicies.ThrowErrorsOnly;

    /// <summary>
    ///     When an element is missing, true keeps the property's original value and false sets its type's default.
    /// </summary>
    public bool UseOriginalPropertyValue { get; set; }

    /// <summary>
    ///     Flags for writing XML.
    /// </summary>
    public YAXSerializationOptions SerializationOptions { get; set; }
}
