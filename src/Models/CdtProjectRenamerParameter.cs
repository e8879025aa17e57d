/*
 * Pairs a project identifier with a path, both set by the constructor and left mutable.
 */
namespace Gatekeeper.Models;
internal class CdtProjectRenamerParameter
{
    public CdtProjectRenamerParameter(string currentProjectId, string path)
    {
        Project = currentProjectId;
        Path = path;
    }

    public string Project { get; set; }
    public string Path { get; set; }
}
