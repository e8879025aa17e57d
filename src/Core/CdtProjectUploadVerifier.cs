/*
 * Verifies a CDT project upload in stages and stops at the first failure. The stages are the base
 * default checks, a ProjectProcessInfo.json in the item folder, and at least one .cdt file in its
 * CDT subfolder. Each of those files must then parse and carry the target project's number. The
 * last stage is an interactive verification dialog whose answer becomes the result.
 */
using Gatekeeper.Models;
using Gatekeeper.Views;
using Meteion.LibCDT;
using Meteion.LibCDT.Validation;
using Paradigm.ParaMeter.API.Models;
using Paradigm.ParaMeter.Common;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Gatekeeper.Core;

public class CdtProjectUploadVerifier : UploadVerifier
{
    public override async Task<VerificationResult> Verify(UploadItem item, BuildingModel project)
    {
        if (!RunDefaultChecks(item, project))
        {
            return new VerificationResult(false, "Basic checks failed.");
        }

        string fPath = item.Path;

        // Check if ProjectProcessInfo.json exists.
        if (!File.Exists(Path.Combine(fPath, "ProjectProcessInfo.json")))
        {
            return new VerificationResult(false, "ProjectProcessInfo.json file was not found.");
        }

        // Find all CDT files and open all of them up and read them and run verification on them.
        var cdtFiles = Directory.GetFiles(Path.Combine(fPath, "CDT"), "*.cdt");
        // Only .cdt files directly inside CDT are checked; subfolders are not searched.
        if (cdtFiles.Length == 0)
        {
            return new VerificationResult(false, "No CDT files found.");
        }
        var validationClasses = ValidationHelper.GetValidationTypes();
        foreach (var file in cdtFiles)
        {
            CDTFile fileContents;
            try
            {
                // A parse exception becomes a failed result naming the file instead of
                // propagating.
                fileContents = CDTFile.Parse(file);
            }
            catch (Exception)
            {
                return new VerificationResult(false, "Could not open CDT file " + file);
            }

            var projectNumberMatch = CompiledRegexes.ProjectBuildingRegex().Match(fileContents.ProjectIdentifier);
            if (!projectNumberMatch.Success)
            {
                return new VerificationResult(false, $"CDT project name does not match the format \"P11111[.1] - Project Name\"; CDT project name: " + fileContents.ProjectIdentifier);
            }

            var pNum = project.Identifier.ProjectNumber;
            // Group 3 of the shared project pattern is taken as the project number and compared by
            // exact string equality; one mismatching file fails the whole upload.
            var cdtNum = projectNumberMatch.Groups[3].Value;

            if (!pNum.Equals(cdtNum))
            {
                return new VerificationResult(false, $"Project IDs do not match; project: {pNum} and CDT file: {cdtNum}");
            }
        }

        // The dialog is fixed to the upload folder with browsing disabled.
        var verificationWindow = new CdtProjectVerifier
        {
            ViewModel =
            {
                FolderPath = fPath,
                EnableBrowseButton = false
            }
        };
        var result = verificationWindow.ShowDialog();
        // ShowDialog returns a nullable bool; null, as when closed without a result, counts as
        // failure.
        return new VerificationResult(result.GetValueOrDefault(), string.Empty);
    }
}
