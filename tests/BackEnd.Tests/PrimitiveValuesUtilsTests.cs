/*
 * Checks PrimitiveValuesUtils: with the flag off the write methods return the number itself, with
 * it on they return text such as "0x1f" for 31, and the read methods turn hex or decimal text into
 * decimal text.
 */
using Xunit;
using YAXLib;

namespace BackEnd.Tests;

public class PrimitiveValuesUtilsTests
{
    [Fact]
    public void WritesBothFormsAndReadsHexBack()
    {
        Assert.Equal(31UL, PrimitiveValuesUtils.WriteValue_Unsigned(31, false));
        Assert.Equal("0x1f", PrimitiveValuesUtils.WriteValue_Unsigned(31, true));
        Assert.Equal(-5L, PrimitiveValuesUtils.WriteValue_Signed(-5, false));
        Assert.Equal("-5", PrimitiveValuesUtils.ReadValue_Signed((string)PrimitiveValuesUtils.WriteValue_Signed(-5, true)));
        Assert.Equal("31", PrimitiveValuesUtils.ReadValue_Unsigned("0x1F"));
        Assert.Equal("12", PrimitiveValuesUtils.ReadValue_Unsigned("12"));
    }
}
