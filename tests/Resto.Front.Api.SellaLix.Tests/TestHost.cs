using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Host;
using Resto.Front.Api.SellaLix.Properties;
using Xunit;

// PluginContext and the plug-in's settings are static, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resto.Front.Api.SellaLix.Tests;

/// <summary>
/// Installs the stand-in host into PluginContext and sets the plug-in's settings in memory, putting
/// them back on Dispose.
/// </summary>
internal sealed class TestHost : IDisposable
{
	public const string ServerUrl = "http://127.0.0.1:18096/cod/pos_order";

	public static readonly Guid TerminalId = Guid.NewGuid();

	private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

	/// <param name="section">The one section listed; null lists none.</param>
	public TestHost(string posId = "12345", string serverUrl = ServerUrl, string section = "RBar")
	{
		Front.Install();
		Set("POS_ID", posId);
		Set("ServerURL", serverUrl);
		var sections = new StringCollection();
		if (section != null)
		{
			sections.Add(section);
		}

		Set("IncludeRestaurantSectionsList", sections);
	}

	public FrontHost Front { get; } = new FrontHost(TerminalId, CultureInfo.GetCultureInfo("fr-FR"));

	public static HostOrder NewOrder(string section = "RBar") => new HostOrder
	{
		Number = 7, LastChangedTerminalId = TerminalId, Tables = new[] { new Table(section) }, FullSum = 4m, ResultSum = 4m,
		Items = new IOrderRootItem[] { new ProductItem { Product = new Product("Tea"), Amount = 2, Price = 2m, ResultSum = 4m } }
	};

	public void Dispose()
	{
		foreach (var setting in saved)
		{
			Settings.Default[setting.Key] = setting.Value;
		}
	}

	private void Set(string name, object value)
	{
		saved[name] = Settings.Default[name];
		Settings.Default[name] = value;
	}
}

/// <summary>
/// Takes the bodies posted to TestHost.ServerUrl.
/// </summary>
internal sealed class Receiver : IDisposable
{
	private readonly HttpListener listener = new HttpListener();

	private readonly BlockingCollection<string> bodies = new BlockingCollection<string>();

	public Receiver()
	{
		listener.Prefixes.Add("http://127.0.0.1:18096/cod/");
		listener.Start();
		Task.Run(Listen);
	}

	public string Next(int milliseconds = 5000) => bodies.TryTake(out var body, milliseconds) ? body : null;

	public void Dispose() => listener.Close();

	private void Listen()
	{
		try
		{
			while (true)
			{
				var context = listener.GetContext();
				using (var reader = new StreamReader(context.Request.InputStream))
				{
					bodies.Add(reader.ReadToEnd());
				}

				context.Response.Close();
			}
		}
		catch (Exception)
		{
			// The listener was closed.
		}
	}
}
