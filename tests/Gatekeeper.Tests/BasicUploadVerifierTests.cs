/*
 * Checks that BasicUploadVerifier passes an upload whose file exists, then fails the same upload
 * with a fixed message once its file is gone.
 */
using Gatekeeper.Core;
using Gatekeeper.Models;
using Paradigm.ParaMeter.API.Models;
using Xunit;

namespace Gatekeeper.Tests;

public class BasicUploadVerifierTests
{
    [Fact]
    public async Task ExistingFilePassesAndMissingFileFails()
    {
        var file = Path.GetTempFileName();
        var verifier = new BasicUploadVerifier();
        var building = new BuildingModel();

        Assert.True((await verifier.Verify(new UploadItem(file), building)).Success);

        // Reusing the same path, verifier and building means only the file's existence differs
        // between the two calls.
        File.Delete(file);
        var failed = await verifier.Verify(new UploadItem(file), building);
        Assert.False(failed.Success);
        Assert.Equal("Basic checks failed.", failed.Message);
    }
}
