namespace Gatekeeper.Models;

/// <summary>
/// Whether an upload item passed its checks, and why not.
/// </summary>
public record VerificationResult(bool Success, string Message);
