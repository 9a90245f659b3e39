/*
 * Handler for the host's NavigatingToPaymentScreen notification. The notification's five tuple
 * values arrive as separate arguments, and the Task covers the handling.
 */
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.SellaLix.Interfaces;

internal interface INavigatingToPaymentScreen
{
	Task PaymentScreen(IOrder order, IPointOfSale pos, IOperationService os, IViewManager vm,
		INavigatingToPaymentScreenOperationContext context);
}
