// Stand-in for the game's levels server: answers levels/currentversion.php with the version it was started
// with and counts plays at levels/totalplayed.php?levelname=N. It listens on 127.0.0.1 only and takes the
// plain path or the proxy form (GET http://levels.example/...), so the game's fixed host reaches it through
// the proxy setting (http_proxy, or HttpClient.DefaultProxy) pointed at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class LevelsServer
{
	TcpListener listener;
	int version;
	Dictionary<string, int> plays = new Dictionary<string, int> ();

	public int port { get; private set; }

	/// <summary>Starts listening on 127.0.0.1 at the port given, or at a free one with 0.</summary>
	public LevelsServer (int version, int port = 0)
	{
		this.version = version;
		listener = new TcpListener (IPAddress.Loopback, port);
		listener.Start ();
		this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Task.Run (Serve);
	}

	public void Stop ()
	{
		listener.Stop ();
	}

	async Task Serve ()
	{
		while (true) {
			TcpClient client;
			try {
				client = await listener.AcceptTcpClientAsync ();
			} catch (Exception) {
				return;
			}
			_ = Task.Run (() => Answer (client));
		}
	}

	void Answer (TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream ()) {
			var reader = new StreamReader (stream);
			string[] request = (reader.ReadLine () ?? "").Split (' ');
			while (!string.IsNullOrEmpty (reader.ReadLine ())) {
			}
			string body = request.Length > 1 ? Reply (new Uri (new Uri ("http://levels.example"), request [1])) : null;
			string status = body == null ? "404 Not Found" : "200 OK";
			byte[] content = Encoding.UTF8.GetBytes (body ?? "not found");
			byte[] head = Encoding.ASCII.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write (head, 0, head.Length);
			stream.Write (content, 0, content.Length);
		}
	}

	string Reply (Uri uri)
	{
		if (uri.AbsolutePath == "/levels/currentversion.php") {
			return version.ToString ();
		}
		if (uri.AbsolutePath == "/levels/totalplayed.php" && uri.Query.StartsWith ("?levelname=")) {
			string level = Uri.UnescapeDataString (uri.Query.Substring (11));
			lock (plays) {
				plays [level] = plays.GetValueOrDefault (level) + 1;
				return plays [level].ToString ();
			}
		}
		return null;
	}
}
