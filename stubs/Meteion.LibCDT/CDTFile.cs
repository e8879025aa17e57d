// Stand-in for Meteion.LibCDT, which is not served: reads the project number from the KEY:VALUE;
// lines of a CDT file.
namespace Meteion.LibCDT;

public class CDTFile
{
    /// <summary>
    /// The value of the file's PNO: line, such as "P11111.1 - Project Name".
    /// </summary>
    public string ProjectIdentifier { get; private init; } = string.Empty;

    public static CDTFile Parse(string path)
    {
        var line = File.ReadLines(path).FirstOrDefault(l => l.StartsWith("PNO:"))
            ?? throw new FormatException("No project number (PNO) in " + path);
        return new CDTFile { ProjectIdentifier = line[4..].TrimEnd().TrimEnd(';') };
    }
}
