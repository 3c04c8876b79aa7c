using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Cellar.Tests
{
	/// <summary>
	/// A country lookup on this machine, reached as the HTTP proxy: it answers every request with
	/// the country code it holds.
	/// </summary>
	public sealed class GeoServer : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system choose a free port; Port reads the chosen one back, and tests
		/// pass it to Game as the proxy port.
		/// </summary>
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		public string countryCode;
		public int requests;

		public GeoServer(string countryCode)
		{
			this.countryCode = countryCode;
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		void Serve()
		{
			try
			{
				while (true)
				{
					using (TcpClient client = listener.AcceptTcpClient())
					{
						NetworkStream stream = client.GetStream();
						var reader = new StreamReader(stream);
						while (!string.IsNullOrEmpty(reader.ReadLine())) { }

						// Counted atomically because the test thread reads requests while this
						// thread is serving.
						Interlocked.Increment(ref requests);
						string body = "{\"countryCode\":\"" + countryCode + "\"}";
						byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: "
							+ body.Length + "\r\nConnection: close\r\n\r\n" + body);
						stream.Write(answer, 0, answer.Length);
					}
				}
			}
			catch (SocketException)
			{
			}
		}

		public void Dispose()
		{
			listener.Stop();
		}
	}
}
