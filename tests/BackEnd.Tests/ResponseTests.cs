/*
 * Exercises GetDepartmentResponse.Parse on a full reply and on broken XML, then runs the Main
 * method of the TestProject assembly with empty input and checks its console output.
 */
using System;
using System.IO;
using System.Reflection;
using OneContact.Net;
using Xunit;

namespace BackEnd.Tests;

public class ResponseTests
{
    [Fact]
    public void Parse_ReadsTheDepartmentReply()
    {
        // The hex mobilecode, the repeated departs elements and the empty parentDepart cover hex
        // integers, arrays and empty text.
        var response = GetDepartmentResponse.Parse(
            "<message><user><mobilecode>0x1F</mobilecode></user><body><cause>部门查询成功！</cause>"
            + "<departs><departId>850001</departId><departName>Head office</departName><parentDepart /></departs>"
            + "<departs><departId>850005</departId><departName>Sales</departName></departs></body></message>");

        Assert.Equal(31u, response.User.Mobilecode);
        Assert.Equal("部门查询成功！", response.Body.Cause);
        Assert.Equal(new[] { "Head office", "Sales" }, Array.ConvertAll(response.Body.Departs, d => d.DepartName));
        // An empty element is expected to yield an empty string, not null.
        Assert.Equal("", response.Body.Departs[0].ParentDepart);
        Assert.Equal(850005u, response.Body.Departs[1].DepartId);
    }

    [Fact]
    public void Parse_ReturnsNullOnBadlyFormedXml()
    {
        Assert.Null(GetDepartmentResponse.Parse("<message><user>"));
    }

    [Fact]
    public void Program_PrintsTheFirstDepartmentName()
    {
        // Console streams are global, so both are saved and restored in finally even when Main
        // throws.
        var (originalIn, originalOut) = (Console.In, Console.Out);
        var output = new StringWriter();
        // With empty input any ReadLine returns null at once instead of waiting.
        Console.SetIn(new StringReader(""));
        Console.SetOut(output);
        try
        {
            Assembly.Load("TestProject").GetType("Test.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { Array.Empty<string>() });
        }
        finally
        {
            Console.SetIn(originalIn);
            Console.SetOut(originalOut);
        }

        Assert.Equal("Expected: 'Ban giam doc', Actual: 'Ban giam doc'", output.ToString().Trim());
    }
}
