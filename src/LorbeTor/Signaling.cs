/*
 * Passes JSON-encoded signals between processes over a named pipe. The listener keeps one inbound
 * pipe server waiting asynchronously. For each connection it reads the whole text, deserializes it
 * into a Signal, raises OnSignal, then disposes that server and arms a new one. SendSignal
 * connects as a client, writes the JSON and closes. Dispose sets a flag that stops re-arming.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace LorbeTor
{
	public class Signaling : IDisposable
	{
		bool disposed = false;
		string pipe_name;
		public event EventHandler<Signal> OnSignal;
		NamedPipeServerStream server;
		public void RunListener( string pipe_name = null )
		{
			disposed = false;
			this.pipe_name = pipe_name;
			// The default name joins process name and id, for example "app_1234", so a sender must
			// know the receiver's process id.
			if( string.IsNullOrEmpty( this.pipe_name ) )
				this.pipe_name = string.Format( "{0}_{1}", Process.GetCurrentProcess().ProcessName, Process.GetCurrentProcess().Id );

			// Passing null skips the read step and only arms the first server.
			wait_pipe( null );
		}

		void wait_pipe( IAsyncResult ar )
		{
			if( disposed )
				return;
			if( ar != null )
			{
				server.EndWaitForConnection( ar );
				using( var sr = new StreamReader( server ) )
				{
					// ReadToEnd returns only once the sender closes its end, so each connection
					// carries one message.
					string message = sr.ReadToEnd();
					if( !string.IsNullOrEmpty( message ) )
					{
						var signal = JsonConvert.DeserializeObject<Signal>( message );
						if( signal != null )
							OnSignal?.Invoke( this, signal );
					}
				}
				server.Dispose();
			}
			// One instance is allowed, so the previous server is disposed before this is created.
			server = new NamedPipeServerStream( pipe_name, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous );
			server.BeginWaitForConnection( new AsyncCallback( wait_pipe ), server );
		}
		public void Dispose()
		{
			disposed = true;
			try
			{
				server?.Dispose();
			}
			catch
			{
			}
		}

		public enum SignalType
		{
			CloseWhenPossible = 0
		}

		public class Signal
		{
			SignalType signal;
			object od;

			public SignalType signal_type
			{
				get { return this.signal; }
				set { this.signal = value; }
			}

			public object data
			{
				get { return od; }
				set { od = value; }
			}
		}

		public static async void SendSignal( string pipe_name, Signal signal, int timeout = 10 )
		{
			var json = JsonConvert.SerializeObject( signal );
			var cts = new CancellationTokenSource();
			// The timeout is in seconds and bounds only the connect; on expiry the signal is
			// silently dropped.
			cts.CancelAfter( TimeSpan.FromSeconds( timeout ) );
			using( var cln = new NamedPipeClientStream( ".", pipe_name, PipeDirection.Out ) )
			{
				try
				{
					await cln.ConnectAsync( cts.Token );
				}
				catch( OperationCanceledException )
				{
					return;
				}
				using( var sw = new StreamWriter( cln ) )
				{
					sw.Write( json );
					sw.Flush();
				}
			}
		}
	}
}
