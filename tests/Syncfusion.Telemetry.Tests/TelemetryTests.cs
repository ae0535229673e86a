using System.Text;
using Syncfusion.Telemetry;
using Xunit;

namespace Syncfusion.Telemetry.Tests;

public class AzureConnectionStringParserTests
{
    private static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

    [Fact]
    public void Parse_ReadsKeyWithoutDashesAndIngestionEndpoint()
    {
        var parser = new AzureConnectionStringParser();

        bool parsed = parser.Parse(Base64("InstrumentationKey=ab-12-cd;IngestionEndpoint=https://west.in.example/;;Other=x=y"));

        Assert.True(parsed);
        Assert.Equal("ab12cd", parser.InstrumentationKey);
        Assert.Equal("https://west.in.example/", parser.IngestionEndpoint);
    }

    [Fact]
    public void Parse_WithoutEndpoint_UsesDefaultEndpoint()
    {
        var parser = new AzureConnectionStringParser();

        Assert.True(parser.Parse(Base64("InstrumentationKey=0000-1111")));
        Assert.Equal("https://dc.services.visualstudio.com", parser.IngestionEndpoint);
    }

    [Fact]
    public void Parse_WithoutKey_FailsAndSetsNoEndpoint()
    {
        var parser = new AzureConnectionStringParser();

        Assert.False(parser.Parse(Base64("IngestionEndpoint=;instrumentationkey=lower-case")));
        Assert.Equal(string.Empty, parser.IngestionEndpoint);
    }

    [Fact]
    public void Parse_NotBase64_Throws()
    {
        Assert.Throws<FormatException>(() => new AzureConnectionStringParser().Parse("InstrumentationKey=abc"));
    }
}

public class TelemetrySanitizerTests
{
    [Fact]
    public void SafeName_KeepsLettersDigitsUnderscoreHyphenDot()
    {
        Assert.Equal("My_Grid-2.0", TelemetrySanitizer.SafeName("My_Grid -2.0!"));
    }

    [Fact]
    public void SafeName_CutsAt80Characters()
    {
        Assert.Equal(new string('a', 80), TelemetrySanitizer.SafeName(new string('a', 81)));
    }

    [Fact]
    public void SafeName_EmptyOrAllFilteredIsUnknown()
    {
        Assert.Equal("Unknown", TelemetrySanitizer.SafeName("   "));
        Assert.Equal("Unknown", TelemetrySanitizer.SafeName("!! $"));
    }
}

public class ComponentNameMapTests
{
    [Fact]
    public void DisplayNames_CoverEveryComponentName()
    {
        Assert.All(Enum.GetValues<ComponentName>(), name => Assert.True(ComponentNameMap.DisplayNames.ContainsKey(name), name.ToString()));
        Assert.Equal("DocumentEditor ASP.NET Core", ComponentNameMap.DisplayNames[ComponentName.DocumentEditorASPNETCore]);
    }
}
