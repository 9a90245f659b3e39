// Stand-in for the SellaLix server: prints each request's method, path and body and answers 200.
using System;
using System.IO;
using System.Net;

namespace SellaLixServer;

internal static class Program
{
	private static void Main(string[] args)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://127.0.0.1:8096/cod/");
		listener.Start();
		Console.WriteLine($"SellaLix stand-in listening on {string.Join(" ", listener.Prefixes)}");
		while (true)
		{
			var context = listener.GetContext();
			using (var reader = new StreamReader(context.Request.InputStream))
			{
				Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath} {reader.ReadToEnd()}");
			}

			context.Response.StatusCode = 200;
			context.Response.Close();
		}
	}
}
