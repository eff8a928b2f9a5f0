/*
 * Covers YAXSerializer under three settings: the helper's default options, a default
 * SerializerOptions and the DoNotThrow policy. The tests check recorded error kinds, thrown
 * exceptions and which property values survive, plus the output of MyYAXSerializerHelper.LogError.
 * Sample's initial values make kept versus reset values visible.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;
using YAXLib;
using YAXLib.Enums;
using YAXLib.Options;

namespace BackEnd.Tests;

public class YAXSerializerTests
{
    public class Sample
    {
        [YAXSerializeAs("name")]
        public string Name { get; set; } = "initial";

        [YAXSerializeAs("size")]
        public int Size { get; set; } = 7;
    }

    public class Typed
    {
        public int? Count { get; set; }

        public YAXExceptionTypes Kind { get; set; }
    }

    [Fact]
    public void DefaultOptions_WarnAndKeepOriginalValues()
    {
        // The assertions need DefaultSerializerOptions to give Warning kinds and keep original
        // values.
        var serializer = new YAXSerializer(typeof(Sample), MyYAXSerializerHelper.DefaultSerializerOptions);

        var sample = (Sample)serializer.Deserialize("<sample><size>big</size></sample>");

        // Two warnings: the missing <name> element and "big", which does not convert to int.
        Assert.Equal(2, serializer.ParsingErrors.Count);
        Assert.Equal(YAXExceptionTypes.Warning, serializer.ParsingErrors[0].Value);
        Assert.Equal(YAXExceptionTypes.Warning, serializer.ParsingErrors[1].Value);
        Assert.Equal("initial", sample.Name);
        Assert.Equal(7, sample.Size);
    }

    [Fact]
    public void ThrowErrorsOnly_ThrowsOnAMissingElement()
    {
        // A new SerializerOptions defaults to the Error kind and ThrowErrorsOnly, so the missing
        // <name> throws during Deserialize.
        var serializer = new YAXSerializer(typeof(Sample), new SerializerOptions());

        Assert.Throws<XmlException>(() => serializer.Deserialize("<sample><size>3</size></sample>"));
    }

    [Fact]
    public void DoNotThrow_CollectsErrorsAndResetsMissingProperties()
    {
        var serializer = new YAXSerializer(typeof(Sample), YAXExceptionHandlingPolicies.DoNotThrow);

        // "0x10" reads as 16, while the missing <name> is recorded as an Error and, without
        // UseOriginalPropertyValue, resets Name to null.
        var sample = (Sample)serializer.Deserialize("<sample><size>0x10</size></sample>");

        Assert.Equal(YAXExceptionTypes.Error, serializer.ParsingErrors[0].Value);
        Assert.Null(sample.Name);
        Assert.Equal(16, sample.Size);
    }

    [Fact]
    public void NullableAndEnumValues_AreReadAndBadNamesRecorded()
    {
        var serializer = new YAXSerializer(typeof(Typed), YAXExceptionHandlingPolicies.DoNotThrow);

        // Element names here are the property names, since Typed has no YAXSerializeAs attributes.
        var typed = (Typed)serializer.Deserialize("<typed><Count>5</Count><Kind>Error</Kind></typed>");

        Assert.Equal(0, serializer.ParsingErrors.Count);
        Assert.Equal(5, typed.Count);
        Assert.Equal(YAXExceptionTypes.Error, typed.Kind);
        // "Red" names no member of the enum, so Enum.Parse fails and one error is recorded.
        serializer.Deserialize("<typed><Count>5</Count><Kind>Red</Kind></typed>");
        Assert.Equal(1, serializer.ParsingErrors.Count);
    }

    [Fact]
    public void LogError_WritesEachErrorAndNothingWhenThereIsNone()
    {
        var original = Console.Error;
        var output = new StringWriter();
        // Console.Error is redirected so LogError's output can be read, and it is restored in
        // finally.
        Console.SetError(output);
        try
        {
            var serializer = new YAXSerializer(typeof(Sample), MyYAXSerializerHelper.DefaultSerializerOptions);
            serializer.Deserialize("<sample><name>n</name><size>3</size></sample>");
            MyYAXSerializerHelper.LogError(serializer.ParsingErrors, "No errors");
            Assert.Equal("", output.ToString());

            serializer.Deserialize("<sample />");
            MyYAXSerializerHelper.LogError(serializer.ParsingErrors, "Sample failed");
        }
        finally
        {
            Console.SetError(original);
        }

        // Expected are the header line, then one "Warning: " line per error in recorded order.
        var lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(3, lines.Length);
        Assert.Equal("Sample failed", lines[0]);
        Assert.StartsWith("Warning: Element <name>", lines[1]);
        Assert.StartsWith("Warning: Element <size>", lines[2]);
    }
}
