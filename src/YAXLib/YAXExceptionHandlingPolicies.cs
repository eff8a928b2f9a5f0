namespace YAXLib;

/// <summary>
///     Which parsing errors a <see cref="YAXSerializer" /> throws.
/// </summary>
public enum YAXExceptionHandlingPolicies
{
    /// <summary>
    ///     Errors are thrown; warnings are only collected.
    /// </summary>
    ThrowErrorsOnly,

    /// <summary>
    ///     Nothing is thrown; every error is only collected.
    /// </summary>
    DoNotThrow
}
