/*
 * Asynchronous handling of one order snapshot, awaited through the Task.
 */
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.SellaLix.Interfaces;

internal interface IHandleOrderUpdates
{
	Task ProcessOrderUpdates(IOrder order);
}
