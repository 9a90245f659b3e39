/*
 * Runs when the terminal navigates to the payment screen, passing the order to the shared
 * order-update handler only if one of its tables is in a listed restaurant section.
 */
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.UI;
using Resto.Front.Api.SellaLix.Extensions;
using Resto.Front.Api.SellaLix.Interfaces;
using Resto.Front.Api.SellaLix.Service;

namespace Resto.Front.Api.SellaLix.Subscriptions;

internal class NavigatingToPaymentScreen : INavigatingToPaymentScreen
	{
		#region Fields

		private readonly IHandleOrderUpdates _handleOrderUpdates;

		private readonly ILog _logger;

		private readonly IValidate _validate;

		#endregion

		#region Constructor

		public NavigatingToPaymentScreen(IHandleOrderUpdates handleOrderUpdates, IValidate validate,
			PluginContextWrapper pluginContext)
		{
			_handleOrderUpdates = handleOrderUpdates;
			_logger = pluginContext.Log;
			_validate = validate;
		}

		#endregion

		public async Task PaymentScreen(IOrder order, IPointOfSale pos, IOperationService os, IViewManager vm,
			INavigatingToPaymentScreenOperationContext context)
		{
			PluginLog.DebugInfo(_logger, "Start order.Id is", order.Id);
			// Orders outside the listed sections are logged and skipped.
			if (_validate.IsRestaurantSectionsToIncludes(order))
			{
				// The handler itself ignores changes made on other terminals and sends only
				// requests that differ from its cache.
				await _handleOrderUpdates.ProcessOrderUpdates(order);
			}

			PluginLog.DebugInfo(_logger, "Finished");
		}
	}
