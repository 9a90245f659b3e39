/*
 * Asynchronous handler given only the payment-screen context, which carries the order's id.
 */
using System.Threading.Tasks;
using Resto.Front.Api.OperationContexts;

namespace Resto.Front.Api.SellaLix.Interfaces;

internal interface IPaymentScreenUpdated
{
	Task ScreenUpdated(IPaymentScreenUpdatedContext context);
}
