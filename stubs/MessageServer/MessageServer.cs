// Stand-in of the game's message server (not rebuilt). It answers /gamedata/internetmessage.php and
// internetmessage2.php with the message text it is started with (one text, or parts separated by '|'), as the
// menus expect it, and logs the play counts they report in the query (d=97786763gn<gluddles>xb44bn<bulls or ois>).
// The game's URLs stay as written: run it on this machine and point the game's HTTP proxy (http_proxy) at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public sealed class MessageServer : IDisposable
{
	readonly TcpListener listener;
	readonly Thread thread;
	/// <summary>The text every message request is answered with.</summary>
	public string Message;
	/// <summary>One line per request: the page and the counts it reported.</summary>
	public readonly List<string> Log = new List<string>();
	public Action<string> Print = line => { };
	public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

	public MessageServer(int port, string message)
	{
		Message = message;
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		thread = new Thread(Serve) { IsBackground = true };
		thread.Start();
	}

	/// <summary>Answers until the server is disposed (then the listener stops, and Accept throws one of the three).</summary>
	void Serve()
	{
		try
		{
			while (true)
				using (var client = listener.AcceptTcpClient())
					try { Answer(client.GetStream()); }
					catch (IOException) { }
		}
		catch (SocketException) { }
		catch (ObjectDisposedException) { }
		catch (InvalidOperationException) { }
	}

	void Answer(Stream stream)
	{
		var reader = new StreamReader(stream, Encoding.ASCII);
		string request = reader.ReadLine() ?? "";
		while (!string.IsNullOrEmpty(reader.ReadLine())) { }
		string target = request.Split(' ').Length > 1 ? request.Split(' ')[1] : "";
		var url = new Uri(new Uri("http://localhost"), target);
		string page = url.AbsolutePath, body = "not found";
		int status = 404;
		if (page == "/gamedata/internetmessage.php" || page == "/gamedata/internetmessage2.php")
		{
			status = 200;
			body = Message;
			var counts = Regex.Match(url.Query, @"d=97786763gn(-?\d+)xb44bn(-?\d+)");
			var max = Regex.Match(url.Query, @"maxlevel=(\d+)");
			string line = $"[message server] {page.Substring(10)}" + (counts.Success ? $": {counts.Groups[1]} gluddles, {counts.Groups[2]} bulls/ois played" : ": no play counts")
				+ (max.Success ? $", max level {max.Groups[1]}" : "");
			lock (Log) Log.Add(line);
			Print(line);
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n");
		stream.Write(head, 0, head.Length);
		stream.Write(bytes, 0, bytes.Length);
	}

	public void Dispose() => listener.Stop();

	/// <summary>dotnet run --project stubs/MessageServer -- [--port 8080] [--message TEXT]</summary>
	public static void Main(string[] args)
	{
		int port = 8080;
		string message = "Welcome back to Gluddle!|Oi!|New levels soon|Thanks for playing";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--port") port = int.Parse(args[i + 1]);
			else if (args[i] == "--message") message = args[i + 1];
		}
		using var server = new MessageServer(port, message) { Print = Console.WriteLine };
		Console.WriteLine($"[message server] on 127.0.0.1:{server.Port}, answering \"{message}\"");
		Thread.Sleep(Timeout.Infinite);
	}
}
