/*
 * Checks the configuration, with an error text, and an order's sections.
 */
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.SellaLix.Interfaces;

internal interface IValidate
{
	bool ValidConfig(out string error);

	bool IsRestaurantSectionsToIncludes(IOrder order);
}
