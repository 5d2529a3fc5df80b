using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

// The engine's state is static, as in a game process: one host at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game in the example's host, which loads Home, and feeds it the start's commands.
/// </summary>
public abstract class Round
{
	protected readonly List<string> log = new List<string>();
	Host host;

	protected void Start(params string[] lines)
	{
		host = new Host(log.Add);
		Run(lines);
	}

	protected void Run(params string[] lines) => host.Run(lines);

	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	protected static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>
	/// While it lives, HTTP goes through a proxy on this machine that answers every request with
	/// 200, so the game sees itself online.
	/// </summary>
	protected sealed class Online : IDisposable
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly IWebProxy before = HttpClient.DefaultProxy;

		public Online()
		{
			listener.Start();
			HttpClient.DefaultProxy = new WebProxy("http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			Task.Run(async () =>
			{
				while (true)
				{
					using var client = await listener.AcceptTcpClientAsync();
					var stream = client.GetStream();
					var request = new StreamReader(stream);
					while (!string.IsNullOrEmpty(await request.ReadLineAsync()))
					{
					}
					await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
				}
			});
		}

		public void Dispose()
		{
			HttpClient.DefaultProxy = before;
			listener.Stop();
		}
	}
}
