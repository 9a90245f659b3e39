using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Host;
using Resto.Front.Api.SellaLix.Enums;
using Resto.Front.Api.SellaLix.ItemFactory;
using Resto.Front.Api.SellaLix.Interfaces;
using Resto.Front.Api.SellaLix.Models;
using Resto.Front.Api.SellaLix.Service;
using Xunit;

namespace Resto.Front.Api.SellaLix.Tests;

/// <summary>
/// The rules that the jobs rest on: settings, sections, requests, statuses and position lines.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ValidConfig_NamesEveryBadSetting()
	{
		// An empty POS_ID, a malformed URL and no listed sections together; the expected error
		// names all three, each followed by a comma and newline.
		using var host = new TestHost("", "not a url", null);
		var validate = new Validate(new PluginContextWrapper(), new SettingsProvider());

		Assert.False(validate.ValidConfig(out var error));
		Assert.Equal("IncludeRestaurantSectionsList,\nPOS_ID,\nServerURL,", error);
	}

	[Theory]
	[InlineData("ftp://127.0.0.1/cod/pos_order", false)]
	[InlineData("/cod/pos_order", false)]
	[InlineData(TestHost.ServerUrl, true)]
	public void ValidConfig_TakesOnlyAbsoluteHttpUrls(string url, bool valid)
	{
		// Only ServerURL varies; the other settings keep valid defaults, so the URL alone decides
		// the result.
		using var host = new TestHost(serverUrl: url);

		Assert.Equal(valid, new Validate(new PluginContextWrapper(), new SettingsProvider()).ValidConfig(out _));
	}

	[Fact]
	public void IsRestaurantSectionsToIncludes_MatchesListedSectionsWhateverTheCase()
	{
		using var host = new TestHost();
		var validate = new Validate(new PluginContextWrapper(), new SettingsProvider());

		// The setting lists "RBar", so "rbar" matching shows case is ignored; an unlisted section
		// and a null order are both rejected.
		Assert.True(validate.IsRestaurantSectionsToIncludes(TestHost.NewOrder("rbar")));
		Assert.False(validate.IsRestaurantSectionsToIncludes(TestHost.NewOrder("Hall")));
		Assert.False(validate.IsRestaurantSectionsToIncludes(null));
	}

	[Fact]
	public void Request_RoundsTotalsDefaultsCashierAndIgnoresTheMoment()
	{
		var order = TestHost.NewOrder();
		order.FullSum = 1000.456m;
		order.ResultSum = 900.123m;

		// Worked numbers: ResultSum 900.123 rounds to 900.12, and the discount FullSum minus
		// ResultSum, 100.333, rounds to 100.33.
		var request = Request.GetRequest(order, StatusOfOrder.New, new Order[0], "1");
		var later = Request.GetRequest(order, StatusOfOrder.New, new Order[0], "1");

		Assert.Equal(900.12m, request.TotalAmount);
		Assert.Equal(100.33m, request.TotalDiscount);
		Assert.Equal("Default", request.Cashier);
		// Two requests built separately from the same data compare equal under the == operator.
		Assert.True(request == later);
		// The == and != operators must cope with a null left side without throwing.
		Request nothing = null;
		Assert.True(nothing == null);
		Assert.False(nothing != null);
	}

	[Fact]
	public async Task ProcessOrderUpdates_SendsNewThenOnlyChangesAsInProgressAndResendsAFailedPost()
	{
		// Trace: a failed New is sent again as New, and an unchanged order sends nothing. A sum
		// change sends InProgress, which fails and is resent. An order last changed on another
		// terminal sends nothing, which leaves four requests.
		var (host, client, handler) = Handler();
		using (host)
		{
			var order = TestHost.NewOrder();
			client.Delivers = false;
			await handler.ProcessOrderUpdates(order);
			client.Delivers = true;
			await handler.ProcessOrderUpdates(order);
			await handler.ProcessOrderUpdates(order);
			order.ResultSum = 3m;
			client.Delivers = false;
			await handler.ProcessOrderUpdates(order);
			client.Delivers = true;
			await handler.ProcessOrderUpdates(order);
			await handler.ProcessOrderUpdates(new HostOrder { LastChangedTerminalId = System.Guid.NewGuid() });

			Assert.Equal(new[] { StatusOfOrder.New, StatusOfOrder.New, StatusOfOrder.InProgress, StatusOfOrder.InProgress },
				client.Sent.Select(request => request.OrderStatus).ToArray());
		}
	}

	/// <summary>
	/// Bill, Closed and Deleted each map to a single Closed request.
	/// </summary>
	[Theory]
	[InlineData(OrderStatus.Bill)]
	[InlineData(OrderStatus.Closed)]
	[InlineData(OrderStatus.Deleted)]
	public async Task ProcessOrderUpdates_SendsBillClosedAndDeletedAsClosed(OrderStatus status)
	{
		var (host, client, handler) = Handler();
		using (host)
		{
			var order = TestHost.NewOrder();
			order.Status = status;
			await handler.ProcessOrderUpdates(order);

			Assert.Equal(StatusOfOrder.Closed, Assert.Single(client.Sent).OrderStatus);
		}
	}

	[Fact]
	public async Task ProcessOrderUpdates_DropsDeletedItemsAndSendsAChangedQuantity()
	{
		var (host, client, handler) = Handler();
		using (host)
		{
			var order = TestHost.NewOrder();
			var tea = (ProductItem)order.Items[0];
			// The deleted service is expected to be left out, so each request holds the tea line
			// only, with quantity 2 and then 3.
			order.Items = new IOrderRootItem[] { tea, new ServiceItem { Service = new Product("Delivery"), Deleted = true } };
			await handler.ProcessOrderUpdates(order);
			tea.Amount = 3;
			await handler.ProcessOrderUpdates(order);

			Assert.Equal(new[] { 2m, 3m }, client.Sent.Select(request => Assert.Single(request.Orders).Quantity));
		}
	}

	[Fact]
	public void OrderProductItem_GivesTheProductAndItsModifiersThatStand()
	{
		var item = new ProductItem
		{
			Product = new Product("Coffee"), Amount = 2, Price = 2.5m, ResultSum = 5m,
			AssignedModifiers = new[] { Modifier("Milk"), new ModifierItem { Product = new Product("Sugar"), Deleted = true } }
		};

		// The deleted Sugar modifier is dropped, and the remaining modifier gets quantity 1.
		Assert.Equal(new[] { "Coffee 2 2.50 5.00", "Milk 1 0.50 0.50" }, Lines(OrderProductItem.FromOrderRootItem(item)));
	}

	[Fact]
	public void CompoundPositionLine_GivesEachHalfWithItsModifiersThenTheCommonOnes()
	{
		var item = new CompoundItem
		{
			Amount = 2, CommonModifiers = new[] { Modifier("Crust") },
			PrimaryComponent = new CompoundComponent { Product = new Product("Margherita"), Price = 5m, ResultSum = 10m, Modifiers = new[] { Modifier("Cheese") } },
			SecondaryComponent = new CompoundComponent { Product = new Product("Pepperoni"), Price = 6m, ResultSum = 12m }
		};

		// Expected order: primary product and its modifiers, then secondary, then the common
		// modifiers.
		Assert.Equal(new[] { "Margherita 2 5.00 10.00", "Cheese 1 0.50 0.50", "Pepperoni 2 6.00 12.00", "Crust 1 0.50 0.50" },
			Lines(CompoundPositionLine.FromOrderRootItem(item)));
		// With no secondary component, its line must not appear.
		item.SecondaryComponent = null;
		Assert.DoesNotContain("Pepperoni 2 6.00 12.00", Lines(CompoundPositionLine.FromOrderRootItem(item)));
	}

	[Fact]
	public void ServicePositionLine_GivesOneLineOfQuantityOne()
	{
		var item = new ServiceItem { Service = new Product("Delivery"), Price = 3.456m, ResultSum = 3.456m };

		// No Amount is set, yet quantity is expected to be 1.
		Assert.Equal(new[] { "Delivery 1 3.46 3.46" }, Lines(ServicePositionLine.FromOrderRootItem(item)));
	}

	private static ModifierItem Modifier(string name) =>
		new ModifierItem { Product = new Product(name), Price = 0.5m, ResultSum = 0.5m };

	/// <summary>
	/// Prices and amounts are formatted to two decimals, so tests compare formatted text, not exact
	/// decimals.
	/// </summary>
	private static IEnumerable<string> Lines(IEnumerable<Order> lines) =>
		lines.Select(line => $"{line.Name} {line.Quantity} {line.Price:0.00} {line.Amount:0.00}");

	/// <summary>
	/// The host is returned so the caller disposes it and restores settings.
	/// </summary>
	private static (TestHost, RecordingClient, HandleOrderUpdates) Handler()
	{
		var host = new TestHost();
		var client = new RecordingClient();
		return (host, client, new HandleOrderUpdates(new PluginContextWrapper(), new SettingsProvider(), client));
	}

	/// <summary>
	/// Records every request, including undelivered ones, so tests see resends as separate entries.
	/// </summary>
	private sealed class RecordingClient : ISellaLixHttpClient
	{
		public List<Request> Sent { get; } = new List<Request>();

		public bool Delivers { get; set; } = true;

		public Task<bool> SendTransactionData(Request request)
		{
			Sent.Add(request);
			// The delivery result comes from Delivers when each request is sent, so a test can
			// fail one send and let the next succeed.
			return Task.FromResult(Delivers);
		}
	}
}
