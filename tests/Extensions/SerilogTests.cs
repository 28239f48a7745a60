/*
 * Formats one warning event carrying a thrown, nested exception through ConciseJsonFormatter and
 * parses the output as JSON. It checks the rendered and raw message. It checks that a property
 * used in the template is not written again, while any other property is written at top level. It
 * also checks the shape of the exception object.
 */
using Autodesk.Serilog.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Serilog.Events;
using Serilog.Parsing;

namespace Tests.Extensions;

public class SerilogTests
{
    [Fact]
    public void ConciseFormatterWritesOneJsonObjectPerEvent()
    {
        var factory = new ServiceCollection().AddSerilogExtensions().BuildServiceProvider().GetRequiredService<IConciseLogFormatterFactory>();
        Exception thrown;
        // Throwing and catching gives the exception a real stack trace for the StackTrace check.
        try { throw new InvalidOperationException("boom", new ArgumentException("inner")); }
        catch (Exception e) { thrown = e; }
        var logEvent = new LogEvent(DateTimeOffset.UtcNow, LogEventLevel.Warning, thrown, new MessageTemplateParser().Parse("Hello {Name}"),
            [new LogEventProperty("Name", new ScalarValue("Bob")), new LogEventProperty("Extra", new SequenceValue([new ScalarValue(5)]))]);
        var output = new StringWriter();

        new ConciseJsonFormatter(factory.Create()).Format(logEvent, output);

        var json = JObject.Parse(output.ToString());
        Assert.Equal(("Hello Bob", "Hello {Name}", "Warning"), ((string)json["Message"], (string)json["MessageTemplate"], (string)json["Level"]));
        // Name is consumed by the template, so it is not written a second time.
        Assert.Null(json["Name"]);
        Assert.Equal(5, (int)json["Extra"][0]);
        var exception = json["Exception"];
        Assert.Equal(("System.InvalidOperationException", "boom", "System.ArgumentException"),
            ((string)exception["EType"], (string)exception["Message"], (string)exception["InnerException"]["EType"]));
        // The stack trace is written as an array of strings rather than as one block of text.
        var stack = exception["StackTrace"].Values<string>().ToList();
        Assert.Contains(stack, line => line.Contains(nameof(ConciseFormatterWritesOneJsonObjectPerEvent)));
        Assert.Null(exception["TargetSite"]);
    }
}
