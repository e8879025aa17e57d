using Gatekeeper.Models;
using Paradigm.ParaMeter.API.Models;

namespace Gatekeeper.Core;

/// <summary>
/// Checks an upload item against the chosen building before it is sent.
/// </summary>
public abstract class UploadVerifier
{
    public abstract Task<VerificationResult> Verify(UploadItem item, BuildingModel project);

    /// <summary>
    /// The checks every item takes: its file or folder exists.
    /// </summary>
    protected bool RunDefaultChecks(UploadItem item, BuildingModel project) =>
        File.Exists(item.Path) || Directory.Exists(item.Path);
}
