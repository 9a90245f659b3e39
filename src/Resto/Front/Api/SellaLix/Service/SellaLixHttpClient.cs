using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Resto.Front.Api.SellaLix.Extensions;
using Resto.Front.Api.SellaLix.Interfaces;
using Resto.Front.Api.SellaLix.Models;

namespace Resto.Front.Api.SellaLix.Service;

/// <summary>
/// Posts each request as JSON to ServerURL. It runs inside the host's notification handlers, so a
/// failed post is logged as an error and never thrown; the answer tells whether the post was taken.
/// </summary>
internal class SellaLixHttpClient : ISellaLixHttpClient
{
	#region Fields

	private readonly HttpClient _httpClient;

	private readonly ISettingsProvider _settingsProvider;

	private readonly ILog _logger;

	#endregion

	#region Constructor

	public SellaLixHttpClient(HttpClient httpClient, ISettingsProvider settingsProvider, PluginContextWrapper pluginContext)
	{
		_httpClient = httpClient;
		_settingsProvider = settingsProvider;
		_logger = pluginContext.Log;
	}

	#endregion

	#region Public methods

	public async Task<bool> SendTransactionData(Request request)
	{
		var json = JsonConvert.SerializeObject(request);
		PluginLog.DebugInfo(_logger, $"Send order {request.OrderReceipt} as", request.OrderStatus);
		try
		{
			using var content = new StringContent(json, Encoding.UTF8, "application/json");
			using var response = await _httpClient.PostAsync(_settingsProvider.ServerURL, content);
			if (response.IsSuccessStatusCode)
			{
				PluginLog.DebugInfo(_logger, "Answer status is", response.StatusCode);
			}
			else
			{
				PluginLog.DebugError(_logger, "Answer status is", response.StatusCode);
			}

			return response.IsSuccessStatusCode;
		}
		catch (Exception e)
		{
			PluginLog.DebugError(_logger, "Send failed", e);
			return false;
		}
	}

	#endregion
}
