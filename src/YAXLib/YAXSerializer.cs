/*
 * Reads XML into a new object of the configured type. Each public settable property is matched to
 * a child element, and its text is converted, read as a nested object or built into a typed array.
 * All problems pass through OnError, which records them in ParsingErrors and throws only an Error
 * under ThrowErrorsOnly. OnPropertyError lets the options choose the error's kind and whether the
 * property is reset. Each Deserialize call starts a fresh ParsingErrors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml;
using System.Xml.Linq;
using YAXLib.Enums;
using YAXLib.Options;

namespace YAXLib;

/// <summary>
///     Reads objects of one type from XML, collecting the parsing errors.
/// </summary>
public class YAXSerializer
{
    private readonly Type _type;
    private readonly SerializerOptions _options;

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="type">The type of the objects to read.</param>
    /// <param name="options">The settings.</param>
    public YAXSerializer(Type type, SerializerOptions options)
    {
        _type = type;
        _options = options;
    }

    /// <summary>
    ///     Constructor with default settings but for the policy
    /// </summary>
    /// <param name="type">The type of the objects to read.</param>
    /// <param name="exceptionPolicy">Which parsing errors are thrown.</param>
    public YAXSerializer(Type type, YAXExceptionHandlingPolicies exceptionPolicy)
        : this(type, new SerializerOptions { ExceptionHandlingPolicies = exceptionPolicy })
    {
    }

    /// <summary>
    ///     The errors of the last call to <see cref="Deserialize" />.
    /// </summary>
    public YAXParsingErrors ParsingErrors { get; private set; } = new();

    /// <summary>
    ///     Reads an object from XML
    /// </summary>
    /// <param name="input">The XML text.</param>
    /// <returns>the object read, or null when the XML is badly formed</returns>
    public object Deserialize(string input)
    {
        // Replaced first, so errors from an earlier call never mix in.
        ParsingErrors = new YAXParsingErrors();
        XElement root;
        try
        {
            root = XDocument.Parse(input).Root;
        }
        catch (XmlException ex)
        {
            // Rethrown under ThrowErrorsOnly; otherwise only recorded, and null is returned.
            OnError(ex, YAXExceptionTypes.Error);
            return null;
        }

        // The root's own name is never checked; the tests read a Sample from <sample>.
        return ReadObject(_type, root);
    }

    private static string SerializedName(MemberInfo member)
    {
        // For an array's item type this reads the class's attribute, falling back to its type
        // name.
        return member.GetCustomAttribute<YAXSerializeAs>()?.SerializeAs ?? member.Name;
    }

    private object ReadObject(Type type, XElement element)
    {
        var target = Activator.CreateInstance(type);
        foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            // Read-only properties are skipped without any error.
            if (property.SetMethod?.IsPublic == true)
                ReadProperty(target, property, element);
        }

        return target;
    }

    private void ReadProperty(object target, PropertyInfo property, XElement parent)
    {
        var type = property.PropertyType;
        var name = SerializedName(property);
        var recursive = type.IsArray && property.GetCustomAttribute<YAXCollection>()?.SerializationType
            == YAXCollectionSerializationTypes.RecursiveWithNoContainingElement;
        // A recursive array's items sit directly in the parent, so the parent itself is searched
        // and is never missing.
        var element = recursive ? parent : parent.Element(name);
        if (element == null)
        {
            OnPropertyError(target, property, $"Element <{name}> is missing from <{parent.Name}>.", null);
            return;
        }

        try
        {
            // Non-recursive arrays take every child of the named element whatever its name;
            // recursive ones take only the parent's children named after the item class.
            var value = !type.IsArray ? ReadValue(type, element)
                : ReadArray(type.GetElementType(), recursive
                    ? element.Elements(SerializedName(type.GetElementType()))
                    : element.Elements());
            property.SetValue(target, value);
        }
        catch (Exception ex) when (ex is FormatException or OverflowException or InvalidCastException
            or ArgumentException)
        {
            // For example "big" for an int gives FormatException and an unknown enum name gives
            // ArgumentException; an XmlException thrown by OnError for a nested object is not in
            // the filter and passes up unchanged.
            OnPropertyError(target, property, $"Element <{name}> has a bad value: {ex.Message}", ex);
        }
    }

    private object ReadValue(Type type, XElement element)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (!typeof(IConvertible).IsAssignableFrom(type))
            return ReadObject(type, element);

        var text = element.Value;
        // Checked before the type code, since an enum reports its underlying integer code and
        // would otherwise reach the number branches.
        if (type.IsEnum)
            return Enum.Parse(type, text);

        switch (Type.GetTypeCode(type))
        {
            case TypeCode.Byte:
            case TypeCode.UInt16:
            case TypeCode.UInt32:
            case TypeCode.UInt64:
                // The tests expect hex text such as "0x10" to come back as decimal text, so it
                // converts to 16.
                text = (string)PrimitiveValuesUtils.ReadValue_Unsigned(text);
                break;
            case TypeCode.SByte:
            case TypeCode.Int16:
            case TypeCode.Int32:
            case TypeCode.Int64:
                text = (string)PrimitiveValuesUtils.ReadValue_Signed(text);
                break;
        }

        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    private Array ReadArray(Type itemType, IEnumerable<XElement> elements)
    {
        var items = elements.Select(item => ReadValue(itemType, item)).ToArray();
        var array = Array.CreateInstance(itemType, items.Length);
        // Copies the boxed values into a typed array, e.g. object[] {1, 2} into int[] {1, 2},
        // which SetValue on an int[] property needs.
        Array.Copy(items, array, items.Length);
        return array;
    }

    private void OnPropertyError(object target, PropertyInfo property, string message, Exception inner)
    {
        OnError(new XmlException(message, inner), _options.ExceptionBehavior);
        if (!_options.UseOriginalPropertyValue)
        {
            var type = property.PropertyType;
            // For example 0 for an int and null for a string, as the DoNotThrow test sees for
            // Name.
            property.SetValue(target, type.IsValueType ? Activator.CreateInstance(type) : null);
        }
    }

    private void OnError(Exception error, YAXExceptionTypes type)
    {
        // Recorded before throwing, so a caller catching the exception still finds it in
        // ParsingErrors.
        ParsingErrors.Add(error, type);
        if (type == YAXExceptionTypes.Error
            && _options.ExceptionHandlingPolicies == YAXExceptionHandlingPolicies.ThrowErrorsOnly)
            ExceptionDispatchInfo.Throw(error);
    }
}
