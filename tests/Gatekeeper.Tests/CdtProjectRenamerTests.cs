/*
 * Tests CdtProjectRenamer.RenameProject on a throwaway project folder under a temporary root: one
 * full rename, plus the two errors it throws for a folder without a CDT subfolder and for a .cdt
 * file without a project number line. Each test builds its folder with MakeProject, and Dispose
 * removes the whole root afterwards.
 */
using Gatekeeper.Core;
using Xunit;

namespace Gatekeeper.Tests;

public class CdtProjectRenamerTests : IDisposable
{
    /// <summary>
    /// Created per test class instance, and xUnit builds a new instance for each test, so every
    /// test gets its own empty root.
    /// </summary>
    private readonly DirectoryInfo _root = Directory.CreateTempSubdirectory();

    /// <summary>
    /// Keeps every progress report in order, so the test can check the last one.
    /// </summary>
    private class Recorder : IProgress<string>
    {
        public List<string> Reports { get; } = [];
        public void Report(string value) => Reports.Add(value);
    }

    /// <summary>
    /// A project folder "P10001.1 - Old" with one .cdtproj and one CDT/*.cdt file per content.
    /// </summary>
    private string MakeProject(bool withCdtFolder, params string[] cdtContents)
    {
        var folder = Path.Combine(_root.FullName, "P10001.1 - Old");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "P10001.1 - Old.cdtproj"), "project");
        if (withCdtFolder)
        {
            Directory.CreateDirectory(Path.Combine(folder, "CDT"));
            for (var i = 0; i < cdtContents.Length; i++)
                File.WriteAllText(Path.Combine(folder, "CDT", $"wall{i}.cdt"), cdtContents[i]);
        }
        return folder;
    }

    [Fact]
    public async Task RenamesFolderProjectNumbersAndProjectFile()
    {
        // The PNO line is second in one file and first in the other, so the rewrite is checked
        // wherever the line sits. The other lines must come through unchanged.
        var folder = MakeProject(true, "NAM:Wall 1;\nPNO:P10001.1 - Old;\nLEN:2400;", "PNO:P10001.1 - Old;\nLEN:1200;");
        var progress = new Recorder();

        var newPath = await CdtProjectRenamer.RenameProject(folder, "P10002.1 - New", progress);

        Assert.Equal(Path.Combine(_root.FullName, "P10002.1 - New"), newPath);
        Assert.False(Directory.Exists(folder));
        Assert.Equal(["NAM:Wall 1;", "PNO:P10002.1 - New;", "LEN:2400;"], File.ReadAllLines(Path.Combine(newPath, "CDT", "wall0.cdt")));
        Assert.Equal(["PNO:P10002.1 - New;", "LEN:1200;"], File.ReadAllLines(Path.Combine(newPath, "CDT", "wall1.cdt")));
        Assert.Equal(["P10002.1 - New.cdtproj"], Directory.GetFiles(newPath, "*.cdtproj").Select(Path.GetFileName));
        Assert.Equal("Complete!", progress.Reports[^1]);
    }

    [Fact]
    public async Task RefusesAFolderWithoutCdtAndAFileWithoutProjectNumber()
    {
        var noCdt = await Assert.ThrowsAsync<Exception>(() => CdtProjectRenamer.RenameProject(MakeProject(false), "P10002.1 - New", null));
        Assert.Equal("Could not find CDT folder.", noCdt.Message);

        // Both calls build the same "P10001.1 - Old" folder, so the first one is removed before
        // the second is made.
        Directory.Delete(Path.Combine(_root.FullName, "P10001.1 - Old"), true);
        var noNumber = await Assert.ThrowsAsync<Exception>(() => CdtProjectRenamer.RenameProject(MakeProject(true, "NAM:Wall 1;"), "P10002.1 - New", null));
        Assert.Equal("Could not find project number in wall0.cdt", noNumber.Message);
    }

    public void Dispose() => _root.Delete(true);
}
