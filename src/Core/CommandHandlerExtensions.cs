using System.CommandLine;
using System.CommandLine.Invocation;

namespace Gatekeeper.Core;

internal static class CommandHandlerExtensions
{
    /// <summary>
    /// Sets the command's handler and returns the command, so commands can be built in one
    /// expression.
    /// </summary>
    public static Command WithHandler(this Command command, ICommandHandler handler)
    {
        command.Handler = handler;
        return command;
    }
}
