/*
 * Handles order-change events from the terminal with the same section filter and the same
 * singleton handler as the payment-screen subscriptions, so every path updates one request cache.
 */
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Extensions;
using Resto.Front.Api.SellaLix.Interfaces;
using Resto.Front.Api.SellaLix.Service;

namespace Resto.Front.Api.SellaLix.Subscriptions;

internal class OrderChanged : IOrderChanged
{
	#region Fields

	private readonly IHandleOrderUpdates _handleOrderUpdates;

	private readonly ILog _logger;

	private readonly IValidate _validate;

	#endregion

	#region Constructor

	public OrderChanged(PluginContextWrapper pluginContext, IHandleOrderUpdates handleOrderUpdates, IValidate validate)
	{
		_handleOrderUpdates = handleOrderUpdates;
		_logger = pluginContext.Log;
		_validate = validate;
	}

	#endregion

	public async Task OnOrderChanged(IOrder order)
	{
		PluginLog.DebugInfo(_logger, "Start");
		// A null order or a null section list makes the filter return false, so nothing is sent.
		if (_validate.IsRestaurantSectionsToIncludes(order))
		{
			await _handleOrderUpdates.ProcessOrderUpdates(order);
		}

		PluginLog.DebugInfo(_logger, "Finished");
	}
}
