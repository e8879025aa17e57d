using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace Gatekeeper.Core.IPC
{
	public class IpcServer : IDisposable
	{
		public const string PipeName = "gatekeeper.example";

		private readonly NamedPipeServerStream _server =
			new(PipeName, PipeDirection.In);

		public event EventHandler<DataReceivedEventArgs>? Received;

		public void Start(CancellationToken cancellationToken)
		{
			Task.Factory.StartNew(async () =>
			{
				// The loop stops only when the app exits or the token cancels the wait.
				while (!App.IsExiting)
				{
					await _server.WaitForConnectionAsync(cancellationToken);
					// leaveOpen keeps the pipe usable after the reader is disposed, so it can
					// disconnect and wait again.
					using (var reader = new StreamReader(_server, leaveOpen: true))
					{
						// Invoking the event with data that was read
						Received?.Invoke(this, new DataReceivedEventArgs(reader.ReadToEnd()));
					}
					// Disconnecting frees the single pipe instance for the next client.
					_server.Disconnect();
				}
			});
		}

		public void Stop()
		{
			// While the loop waits for a client there is nothing to disconnect.
			if (_server.IsConnected)
				_server.Disconnect();
		}

		void IDisposable.Dispose()
		{
			Stop();
			_server.Dispose();
		}
	}
}
