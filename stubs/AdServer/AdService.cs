// Stand-in of the cross-market ad web service (ad services are not rebuilt here). It listens on
// 127.0.0.1 only. A POST of the ad manager's form (platform, orientation, gameid) gets JSON with
// "url" (a link naming the posted gameid), "image" (this service's own address of a blank PNG sized
// for the orientation) and "active"; a GET of that address gets the PNG.
// Usage: AdServer [port] [active]   (defaults: 8642 true)
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public static class AdService
{
	public const int DefaultPort = 8642;

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
		bool active = args.Length < 2 || bool.Parse(args[1]);
		Start(port, active);
		Console.WriteLine("ad service on http://127.0.0.1:" + port + "/ads/ads.php, active " + active);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Starts answering on a background thread; stopping the listener ends it.</summary>
	public static HttpListener Start(int port, bool active)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				try { Answer(listener.GetContext(), port, active); }
				catch (HttpListenerException) { }
				catch (ObjectDisposedException) { }
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Answer(HttpListenerContext context, int port, bool active)
	{
		HttpListenerRequest request = context.Request;
		byte[] body;
		if (request.HttpMethod == "POST")
		{
			var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
			string orientation = form["orientation"] == "landscape" ? "landscape" : "portrait";
			body = JsonSerializer.SerializeToUtf8Bytes(new
			{
				url = "https://games.example/" + form["gameid"],
				image = "http://127.0.0.1:" + port + "/" + orientation + ".png",
				active
			});
			context.Response.ContentType = "application/json";
		}
		else
		{
			bool landscape = request.Url.AbsolutePath.Contains("landscape");
			body = BlankPng(landscape ? 480 : 320, landscape ? 320 : 480);
			context.Response.ContentType = "image/png";
		}
		context.Response.OutputStream.Write(body);
		context.Response.Close();
	}

	static byte[] BlankPng(int width, int height)
	{
		MemoryStream pixels = new MemoryStream();
		using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			z.Write(new byte[(width * 4 + 1) * height]);
		byte[] header = new byte[13];
		BinaryPrimitives.WriteInt32BigEndian(header, width);
		BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
		header[8] = 8;
		header[9] = 6;
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Chunk(png, "IHDR", header);
		Chunk(png, "IDAT", pixels.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Chunk(Stream png, string type, byte[] data)
	{
		byte[] typed = new byte[4 + data.Length], number = new byte[4];
		Encoding.ASCII.GetBytes(type, typed);
		data.CopyTo(typed, 4);
		BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
		png.Write(number);
		png.Write(typed);
		uint crc = 0xFFFFFFFF;
		foreach (byte b in typed)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++)
				crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
		png.Write(number);
	}
}
