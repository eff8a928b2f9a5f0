namespace YAXLib.Enums;

/// <summary>
///     The kinds of parsing errors.
/// </summary>
public enum YAXExceptionTypes
{
    /// <summary>
    ///     Collected, never thrown.
    /// </summary>
    Warning,

    /// <summary>
    ///     Thrown under <see cref="YAXExceptionHandlingPolicies.ThrowErrorsOnly" />.
    /// </summary>
    Error
}
