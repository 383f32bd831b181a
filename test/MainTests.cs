/*
 * Tests the converter end to end: each test writes XML into a new temporary folder, invokes the
 * program's entry point with input and output file names, and checks the files left behind.
 */
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

public class MainTests
{
    // Runs the program as the process would: through its assembly's entry point, in a fresh folder.
    static void Run(string xml)
    {
        // Changing the process-wide current directory gives each run an empty folder, so files
        // from another test can't satisfy an assertion.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        // Bytes are written as Latin-1 although the declaration says utf-8, so "é" is a single
        // byte.
        File.WriteAllText("in.xml", xml, Encoding.Latin1);
        Assembly.Load("edwhxml2json").EntryPoint.Invoke(null, new object[] { new[] { "in.xml", "out.json" } });
    }

    [Fact]
    public void ConvertsLatin1XmlToIndentedJson()
    {
        Run("<?xml version=\"1.0\" encoding=\"utf-8\"?><r><p id=\"1\">é</p><p>b</p></r>");
        // Repeated p elements are expected as an array, the attribute under "@id" and text beside
        // it as "#text"; line endings are normalized first.
        Assert.Equal("{\n  \"r\": {\n    \"p\": [\n      {\n        \"@id\": \"1\",\n        \"#text\": \"é\"\n      },\n      \"b\"\n    ]\n  }\n}",
            File.ReadAllText("out.json").ReplaceLineEndings("\n"));
    }

    [Fact]
    public void MalformedXmlWritesErrorFile()
    {
        Run("<r><p></r>");
        Assert.StartsWith("Error ", File.ReadAllText("jsonerror.txt"));
        // Failure must leave no partial output file.
        Assert.False(File.Exists("out.json"));
    }
}
