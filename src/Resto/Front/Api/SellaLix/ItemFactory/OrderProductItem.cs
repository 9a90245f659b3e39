using System.Collections.Generic;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Models;

namespace Resto.Front.Api.SellaLix.ItemFactory;

/// <summary>
/// The product's line, then a line for each of its modifiers.
/// </summary>
internal static class OrderProductItem
{
	public static IEnumerable<Order> FromOrderRootItem(IOrderProductItem item)
	{
		var lines = new List<Order> { new Order(item.Id, item.Product.Name, item.Amount, item.Price, item.ResultSum) };
		lines.AddRange(ModifierPositionLine.FromModifierItems(item.AssignedModifiers));
		return lines;
	}
}
