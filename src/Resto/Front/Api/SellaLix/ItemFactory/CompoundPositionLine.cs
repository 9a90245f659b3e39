using System.Collections.Generic;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Models;

namespace Resto.Front.Api.SellaLix.ItemFactory;

/// <summary>
/// A compound item, such as a pizza of two halves: each component's line followed by its modifiers,
/// then the modifiers common to the whole item. A component's quantity is the item's Amount.
/// </summary>
internal static class CompoundPositionLine
{
	public static IEnumerable<Order> FromOrderRootItem(IOrderCompoundItem item)
	{
		var lines = new List<Order>();
		foreach (var component in new[] { item.PrimaryComponent, item.SecondaryComponent })
		{
			if (component == null)
			{
				continue;
			}

			lines.Add(new Order(component.Id, component.Product.Name, item.Amount, component.Price, component.ResultSum));
			lines.AddRange(ModifierPositionLine.FromModifierItems(component.Modifiers));
		}

		lines.AddRange(ModifierPositionLine.FromModifierItems(item.CommonModifiers));
		return lines;
	}
}
