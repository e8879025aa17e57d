// Stand-in for the ParaMeter API models, which are not served.
namespace Paradigm.ParaMeter.API.Models.Responses;

public class ImportDataResponse
{
    public enum Severity
    {
        INFO,
        WARNING,
        ERROR,
    }

    public record Message(Severity Severity, string Text);

    public List<Message> Messages { get; } = [];
}
