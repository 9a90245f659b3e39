using System.Collections.Generic;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Models;

namespace Resto.Front.Api.SellaLix.ItemFactory;

/// <summary>
/// A service, such as delivery: one line of quantity 1.
/// </summary>
internal static class ServicePositionLine
{
	public static IEnumerable<Order> FromOrderRootItem(IOrderServiceItem item)
	{
		return new[] { new Order(item.Id, item.Service.Name, 1, item.Price, item.ResultSum) };
	}
}
