/*
 * Asynchronous handler for one order taken from OrderChanged.
 */
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.SellaLix.Interfaces;

internal interface IOrderChanged
{
	Task OnOrderChanged(IOrder order);
}
