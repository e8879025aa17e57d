/*
 * Feeds argument arrays to CommandLineHelper and checks two things: the file path and exit flag
 * that add-file leaves, and the error that register-menu writes for a file type lacking a dot.
 */
using Gatekeeper.Core;
using Xunit;

namespace Gatekeeper.Tests;

public class CommandLineHelperTests
{
    [Fact]
    public void AddFileKeepsThePathAndLetsTheAppStart()
    {
        var helper = new CommandLineHelper();
        helper.RunCommandLineCommands(["add-file", "/tmp/drawings/wall.cdt"]);

        Assert.Equal("/tmp/drawings/wall.cdt", helper.FilePath);
        Assert.False(helper.ShouldExit);
    }

    [Fact]
    public void RegisterMenuRefusesAFileTypeWithoutDot()
    {
        var error = new StringWriter();
        var original = Console.Error;
        // Standard error is redirected so the handler's message can be read, and the finally block
        // restores it even when an assertion throws.
        Console.SetError(error);
        try
        {
            var helper = new CommandLineHelper();
            helper.RunCommandLineCommands(["register-menu", "txt"]);
            Assert.False(helper.ShouldExit);
        }
        finally
        {
            Console.SetError(original);
        }

        // The handler itself refused it, so the file type reached it.
        Assert.Contains("Invalid file type provided.", error.ToString());
    }
}
