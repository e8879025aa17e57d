using System.IO.Pipes;
using Gatekeeper.Core.IPC;
using Xunit;

namespace Gatekeeper
{
    // The program's App is a WPF class; the pipe loop reads only this flag of it.
    internal static class App
    {
        public static bool IsExiting { get; set; }
    }
}

namespace Gatekeeper.Tests
{
    public class IpcServerTests
    {
        [Fact]
        public async Task PipeHandsOnATextThenDisposesWhileWaiting()
        {
            var received = new TaskCompletionSource<string>();
            var server = new IpcServer();
            server.Received += (_, e) => received.TrySetResult(e.Data);
            server.Start(CancellationToken.None);

            using (var client = new NamedPipeClientStream(".", IpcServer.PipeName, PipeDirection.Out))
            {
                client.Connect(5000);
                using var writer = new StreamWriter(client);
                writer.Write("bring-to-front");
            }
            Assert.Equal("bring-to-front", await received.Task.WaitAsync(TimeSpan.FromSeconds(5)));

            // Lets the loop disconnect and wait for the next client, with none coming.
            await Task.Delay(200);
            ((IDisposable)server).Dispose();
        }
    }
}
