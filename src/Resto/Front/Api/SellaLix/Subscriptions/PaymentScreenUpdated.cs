/*
 * Runs when the payment screen is updated: it fetches the order by the id in the context, applies
 * the section filter, and passes matching orders to the shared handler, which compares them with
 * its cache.
 */
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.SellaLix.Extensions;
using Resto.Front.Api.SellaLix.Interfaces;
using Resto.Front.Api.SellaLix.Service;

namespace Resto.Front.Api.SellaLix.Subscriptions;

internal class PaymentScreenUpdated : IPaymentScreenUpdated
{
	#region Fields

	private readonly IOperationService _operationService;

	private readonly IHandleOrderUpdates _handleOrderUpdates;

	private readonly ILog _logger;

	private readonly IValidate _validate;

	#endregion

	#region Constructor

	public PaymentScreenUpdated(IHandleOrderUpdates handleOrderUpdates, IValidate validate,
		PluginContextWrapper pluginContext)
	{
		_operationService = pluginContext.OperationService;
		_handleOrderUpdates = handleOrderUpdates;
		_logger = pluginContext.Log;
		_validate = validate;
	}

	#endregion

	public async Task ScreenUpdated(IPaymentScreenUpdatedContext context)
	{
		PluginLog.DebugInfo(_logger, "Start orderId is", context.OrderId);
		// If this lookup gives null, the filter returns false with a warning, and the handler is
		// not called.
		IOrder order = _operationService.GetOrderById(context.OrderId);

		if (_validate.IsRestaurantSectionsToIncludes(order))
		{
			await _handleOrderUpdates.ProcessOrderUpdates(order);
		}

		PluginLog.DebugInfo(_logger, "Finished");
	}
}
