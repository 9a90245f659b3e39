/*
 * Drives the plug-in through a scripted till session. The host must be installed into
 * PluginContext before SellaLixPlugin is constructed, because the plug-in starts in its
 * constructor and every PluginContext member reads the installed host. Each Step then raises one
 * notification: a culture change, order changes, entering the payment screen and a payment-screen
 * update. At the end the program prints what the host showed the cashier.
 */
using System;
using System.Globalization;
using System.Threading;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Host;
using Resto.Front.Api.SellaLix;

namespace Example;

/// <summary>
/// Plays iikoFront's part once its licence check has let the plug-in load: installs the stand-in host,
/// starts the plug-in as the host does and raises what a cashier's work would raise.
/// </summary>
internal static class Program
{
	private static void Main()
	{
		var terminalId = Guid.NewGuid();
		var host = new FrontHost(terminalId, CultureInfo.GetCultureInfo("en-US"));
		host.Install();
		var plugin = new SellaLixPlugin();

		// No cultures are passed, so the tests expect the plug-in to take the terminal's own
		// culture, which is en-US here.
		Step("Culture changed, none given", () => host.Notifications.ChangeCulture(null, null));
		Console.WriteLine($"Current culture: {CultureInfo.CurrentCulture.Name}");

		var coffee = new ProductItem
		{
			Product = new Product("Coffee"), Amount = 2, Price = 2.5m, ResultSum = 5m,
			AssignedModifiers = new[] { new ModifierItem { Product = new Product("Milk"), Price = 0.5m, ResultSum = 0.5m } }
		};
		var pizza = new CompoundItem
		{
			PrimaryComponent = new CompoundComponent { Product = new Product("Margherita half"), Price = 5m, ResultSum = 5m },
			SecondaryComponent = new CompoundComponent { Product = new Product("Pepperoni half"), Price = 6m, ResultSum = 6m }
		};
		var delivery = new ServiceItem { Service = new Product("Delivery"), Price = 3m, ResultSum = 3m };
		var order = new HostOrder
		{
			Number = 17, Cashier = new User("Anna"), LastChangedTerminalId = terminalId, Tables = new[] { new Table("RBar") },
			Items = new IOrderRootItem[] { coffee, pizza, delivery }, FullSum = 19.5m, ResultSum = 19.5m
		};
		// UpdatePaymentScreen passes only the order's id, so the order has to be kept here for
		// GetOrderById to find it.
		host.Operations.Keep(order);

		Step("New order 17 in RBar", () => host.Notifications.ChangeOrder(order));
		// The very same object is raised again with nothing changed.
		Step("The same snapshot again", () => host.Notifications.ChangeOrder(order));
		order.Items = new IOrderRootItem[]
			{ coffee, pizza, delivery, new ProductItem { Product = new Product("Water"), Price = 1.5m, ResultSum = 1.5m } };
		// 21 is the earlier 19.5 plus the added water at 1.5.
		order.FullSum = order.ResultSum = 21m;
		Step("A position added", () => host.Notifications.ChangeOrder(order));
		order.Status = OrderStatus.Bill;
		Step("Payment screen, order in Bill", () => host.Notifications.NavigateToPaymentScreen(order));
		// With FullSum still at 21, a ResultSum of 19 leaves a difference of 2, and no line is
		// changed.
		order.ResultSum = 19m;
		Step("A discount of 2, payment screen updated", () => host.Notifications.UpdatePaymentScreen(order.Id));
		// This order differs only in its section, Hall instead of RBar, so whether it is posted
		// depends on the plug-in's section check.
		Step("An order of section Hall", () => host.Notifications.ChangeOrder(
			new HostOrder { LastChangedTerminalId = terminalId, Tables = new[] { new Table("Hall") } }));
		// The new Guid is not the terminal id given to the host, so this order counts as changed
		// somewhere else.
		Step("An order changed on another terminal", () => host.Notifications.ChangeOrder(
			new HostOrder { LastChangedTerminalId = Guid.NewGuid(), Tables = new[] { new Table("RBar") } }));

		plugin.Dispose();
		Console.WriteLine($"The host was shown: {string.Join(" | ", host.Operations.Messages)}; errors: {host.Operations.ErrorMessages.Count}");
	}

	/// <summary>
	/// Raises one event, then gives its post time to arrive before the next.
	/// </summary>
	private static void Step(string title, Action raise)
	{
		Console.WriteLine($"== {title}");
		raise();
		Thread.Sleep(500);
	}
}
