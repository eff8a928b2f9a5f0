/*
 * Prints collected YAXLib parsing errors to standard error and holds one static set of default
 * serializer options.
 */
using System;
using System.Text;
using YAXLib.Enums;
using YAXLib.Options;

namespace YAXLib;

public static class MyYAXSerializerHelper
{
    /// <summary>
    ///     Logs a parsing error
    /// </summary>
    /// <param name="errors">The collected parsing errors.</param>
    /// <param name="exMsg">The ex message.</param>
    public static void LogError(YAXParsingErrors errors, string exMsg)
    {
        // With an empty collection nothing is written, not even exMsg.
        if (errors.Count > 0)
        {
            var msgBuilder = new StringBuilder();
            msgBuilder.AppendLine(exMsg);
            for (var i = 0; i < errors.Count; i++)
            {
                var pair = errors[i];
                // Each error becomes one line under the exMsg header, its Value first, then the
                // message of its Key.
                msgBuilder.AppendLine(pair.Value + ": " + pair.Key.Message);
            }

            Console.Error.WriteLine(msgBuilder.ToString());
        }
    }
    /// <summary>
    /// This is a single static instance, so any change to its properties is seen by all code
    /// reading it. It throws only errors, writes null objects and skips properties without setters.
    /// </summary>
    public static SerializerOptions DefaultSerializerOptions = new()
    {
        ExceptionBehavior = YAXExceptionTypes.Warning,
        ExceptionHandlingPolicies = YAXExceptionHandlingPolicies.ThrowErrorsOnly,
        UseOriginalPropertyValue =true,
        SerializationOptions = YAXSerializationOptions.SerializeNullObjects
                               | YAXSerializationOptions.DontSerializePropertiesWithNoSetter,
    };
}
