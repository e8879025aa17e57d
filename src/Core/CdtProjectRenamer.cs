using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Gatekeeper.Core;

public static class CdtProjectRenamer
{
    /// <summary>
    /// Renames a project folder, the project number in its CDT files and its project file.
    /// </summary>
    /// <returns>The new path of the folder</returns>
    public static async Task<string> RenameProject(string path, string newName, IProgress<string>? progress)
    {
        // The CDT folder is checked before the folder itself, so a missing project folder also
        // reports the CDT error.
        var cdtExists = Directory.Exists(Path.Combine(path, "CDT"));
        if (!cdtExists)
        {
            throw new Exception("Could not find CDT folder.");
        }

        var directoryInfo = new DirectoryInfo(path);
        if (!directoryInfo.Exists)
        {
            throw new Exception("Could not find folder!");
        }

        // Exactly one project file is required, because it is later renamed to the new name.
        var fileInfos = directoryInfo.GetFiles("*.cdtproj");
        if (fileInfos.Length != 1)
        {
            throw new Exception("Invalid number of CDTPROJ files found!");
        }
        
        // The new folder is a sibling of the old one; a root path has no parent and fails here.
        var newPath = Path.Combine(directoryInfo.Parent!.FullName,newName);
        progress?.Report($"Renaming folder from {directoryInfo.FullName} to {newPath}...");
        
        // From here on the folder is already moved, so a later failure leaves it renamed with
        // files partly rewritten.
        directoryInfo.MoveTo(newPath);

        // MUST REREAD ALL THE FILES!!!!
        var newPathInfo = new DirectoryInfo(newPath);
        var files = newPathInfo.GetFiles("*.cdt", SearchOption.AllDirectories);
        foreach (var file in files)
        {
            progress?.Report("Reading " + file.Name);
            var contents = await File.ReadAllLinesAsync(file.FullName);
            await Task.Delay(200);
            bool success = false;
            for (int i = 0; i < contents.Length; i++)
            {
                // Only the first line starting with "PNO:" is replaced; for example "PNO:OLD;"
                // becomes "PNO:" + newName + ";".
                if (!contents[i].StartsWith("PNO:"))
                    continue;
                contents[i] = "PNO:" + newName + ";";
                progress?.Report("Writing " + file.Name);
                await File.WriteAllLinesAsync(file.FullName, contents);
                success = true;
                break;
            }

            // Any CDT file without a project number line aborts the rename, which stops files
            // after it from being updated.
            if (!success)
            {
                throw new Exception("Could not find project number in " + file.Name);
            }
        }

        // Can throw exception if file can't be found but we've already gotten this far so we're going to assume the file is there. If not, it should have found an error reading the folder before.
        progress?.Report("Moving project file.");
        var projectFile = newPathInfo.GetFiles("*.cdtproj", SearchOption.TopDirectoryOnly).First();
        projectFile.MoveTo(Path.Combine(projectFile.Directory!.FullName, newName + ".cdtproj"));
        
        progress?.Report("Complete!");
        return newPath;
    }
}
