using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Models;

namespace Resto.Front.Api.SellaLix.ItemFactory;

/// <summary>
/// One line for each modifier that is not deleted; products and compound items share it.
/// </summary>
internal static class ModifierPositionLine
{
	public static IEnumerable<Order> FromModifierItems(IEnumerable<IOrderModifierItem> modifiers)
	{
		return modifiers.Where(modifier => !modifier.Deleted).Select(modifier =>
			new Order(modifier.Id, modifier.Product.Name, modifier.Amount, modifier.Price, modifier.ResultSum));
	}
}
