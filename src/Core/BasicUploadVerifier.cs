/*
 * Verifies an upload by running only the base class's default checks against the project, with a
 * fixed message when they fail.
 */
using Gatekeeper.Models;
using Paradigm.ParaMeter.API.Models;
using System.Threading.Tasks;

namespace Gatekeeper.Core;

public class BasicUploadVerifier : UploadVerifier
{
    public override async Task<VerificationResult> Verify(UploadItem item, BuildingModel project)
    {
        return !RunDefaultChecks(item, project) ? new VerificationResult(false, "Basic checks failed.") : new VerificationResult(true,  string.Empty);
    }
}
