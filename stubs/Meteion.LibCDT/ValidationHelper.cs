// Stand-in for Meteion.LibCDT, which is not served: it ships no validation classes.
namespace Meteion.LibCDT.Validation;

public static class ValidationHelper
{
    /// <summary>
    /// The validation classes in this namespace.
    /// </summary>
    public static Type[] GetValidationTypes() => typeof(ValidationHelper).Assembly.GetTypes()
        .Where(t => t.Namespace == typeof(ValidationHelper).Namespace && t != typeof(ValidationHelper)).ToArray();
}
