/*
 * Checks the plugin settings at startup, collecting the name of each missing or bad setting. It
 * also decides whether an order belongs to a listed restaurant section, and only such orders are
 * passed on to the order handler.
 */
using System;
using System.Linq;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Extensions;
using Resto.Front.Api.SellaLix.Interfaces;

namespace Resto.Front.Api.SellaLix.Service;

internal class Validate : IValidate
{
	#region Fields

	private readonly ISettingsProvider _settings;

	private readonly ILog _log;

	#endregion

	#region Constructor

	public Validate(PluginContextWrapper pluginContext, ISettingsProvider settingsProvider)
	{
		_settings = settingsProvider;
		_log = pluginContext.Log;
	}

	#endregion

	#region Public methods

	public bool ValidConfig(out string error)
	{
		PluginLog.DebugInfo(_log, "Start");
		// Each failed check appends a name, so the result is false exactly when something was
		// appended; for example, an empty POS_ID and a bad URL give "\nPOS_ID,\nServerURL,".
		error = string.Empty;
		var result = true;

		if (_settings.IncludeRestaurantSectionsList == null || !_settings.IncludeRestaurantSectionsList.Any())
		{
			error = "IncludeRestaurantSectionsList,";
		}

		PluginLog.DebugInfo(_log, "IncludeRestaurantSectionsList", _settings.IncludeRestaurantSectionsList);

		if (string.IsNullOrEmpty(_settings.POS_ID))
		{
			error += "\nPOS_ID,";
		}

		PluginLog.DebugInfo(_log, "POS_ID", _settings.POS_ID);

		if (string.IsNullOrEmpty(_settings.ServerURL) || !VerifyUrl(_settings.ServerURL, out _))
		{
			error += "\nServerURL,";
			PluginLog.DebugError(_log, "Check ServerURL setting");
		}

		PluginLog.DebugInfo(_log, "ServerURL", _settings.ServerURL);

		if (!string.IsNullOrEmpty(error))
		{
			PluginLog.DebugError(_log, "Config is not implemented", error);
			result = false;
		}

		PluginLog.DebugInfo(_log, "Finished result is", result);
		return result;
	}

	public bool IsRestaurantSectionsToIncludes(IOrder order)
	{
		if (order == null)
		{
			PluginLog.DebugWarn(_log, "order is null");
			return false;
		}

		if (_settings.IncludeRestaurantSectionsList == null)
		{
			_log.Error("IncludeRestaurantSectionsList is null");
			return false;
		}

		// Names are compared in lower case, and the result is true when any table's section
		// matches any listed name; an order with no tables gives false.
		var result =
			_settings.IncludeRestaurantSectionsList.Any(item =>
				order.Tables.Any(x => x.RestaurantSection.Name.ToLower() == item.ToLower()));
		PluginLog.DebugInfo(_log, "IncludeRestaurantSectionsList result is", result);
		return result;
	}

	public bool VerifyUrl(string serverURL, out Uri uri)
	{
		if (Uri.TryCreate(serverURL, UriKind.Absolute, out uri)
		    && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp))
		{
			return true;
		}

		// TryCreate may already have set a non-http URI, so it is cleared here.
		uri = null;
		return false;
	}

	#endregion
}
