// Stand-in for the game's adverts server: plain HTTP on 127.0.0.1 at a free port. GET /<path> answers the file
// <folder>/<path>, or 404 when there is none. Each requested path is kept in Requests.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public sealed class AdvertServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly string folder;
	public readonly int Port;
	public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

	public AdvertServer(string folder)
	{
		this.folder = folder;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (true)
		{
			HttpListenerContext c;
			try { c = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			string name = c.Request.Url.AbsolutePath.TrimStart('/');
			Requests.Enqueue(name);
			string file = Path.Combine(folder, name);
			if (File.Exists(file))
			{
				byte[] body = File.ReadAllBytes(file);
				c.Response.ContentLength64 = body.Length;
				c.Response.OutputStream.Write(body, 0, body.Length);
			}
			else c.Response.StatusCode = 404;
			c.Response.Close();
		}
	}

	public void Dispose() { listener.Close(); }
}
