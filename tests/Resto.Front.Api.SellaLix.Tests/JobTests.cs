using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Enums;
using Resto.Front.Api.SellaLix.Models;
using Resto.Front.Api.SellaLix.Resources;
using Resto.Front.Api.SellaLix.Service;
using Xunit;

namespace Resto.Front.Api.SellaLix.Tests;

/// <summary>
/// Each job through SellaLixPlugin as the host creates it, posting to a listener of the test.
/// </summary>
public class JobTests
{
	[Fact]
	public void Start_WithGoodSettings_ShowsStarted()
	{
		using var host = new TestHost();
		using var plugin = new SellaLixPlugin();

		// Exactly one message and no error, so a good start shows the cashier nothing else.
		Assert.Equal(new[] { Resource.PluginStartedSuccessfully }, host.Front.Operations.Messages);
		Assert.Empty(host.Front.Operations.ErrorMessages);
		Assert.False(host.Front.ShutDown);
	}

	[Fact]
	public void Start_WithEmptyPosId_FailsShutsDownAndPostsNothing()
	{
		using var host = new TestHost(posId: "");
		using var receiver = new Receiver();
		using var plugin = new SellaLixPlugin();

		host.Front.Notifications.ChangeOrder(TestHost.NewOrder());

		Assert.Equal(new[] { Resource.PluginFailedToStart }, host.Front.Operations.ErrorMessages);
		Assert.True(host.Front.ShutDown);
		Assert.Null(receiver.Next(1000));
	}

	[Fact]
	public void OrderChanged_PostsTheOrder()
	{
		using var host = new TestHost();
		using var receiver = new Receiver();
		using var plugin = new SellaLixPlugin();

		host.Front.Notifications.ChangeOrder(TestHost.NewOrder());

		var json = JObject.Parse(receiver.Next());
		Assert.Equal("12345", (string)json["POS_ID"]);
		Assert.Equal("7", (string)json["Order_Receipt"]);
		Assert.Equal("New", (string)json["order_status"]);
		Assert.Equal("Default", (string)json["Cashier"]);
		// 4 is the single line's amount: quantity 2 at price 2.
		Assert.Equal(4m, (decimal)json["Total_Amount"]);
		Assert.Equal(0m, (decimal)json["Total_Discount"]);
		var line = Assert.Single(json["Order"]);
		Assert.Equal(new[] { "Tea", "2", "2", "4" }, new[] { "Name", "Quantity", "Price", "Amount" }.Select(name => (string)line[name]));
	}

	[Fact]
	public void NavigatingToPaymentScreen_PostsTheOrder()
	{
		using var host = new TestHost();
		using var receiver = new Receiver();
		using var plugin = new SellaLixPlugin();
		var order = TestHost.NewOrder();
		order.Status = OrderStatus.Bill;

		host.Front.Notifications.NavigateToPaymentScreen(order);

		// An order in Bill is posted as Closed, not by the name of its host status.
		Assert.Equal("Closed", (string)JObject.Parse(receiver.Next())["order_status"]);
	}

	[Fact]
	public void PaymentScreenUpdated_ReadsTheOrderBackAndPostsIt()
	{
		using var host = new TestHost();
		using var receiver = new Receiver();
		using var plugin = new SellaLixPlugin();
		var order = TestHost.NewOrder();
		order.Number = 42;
		// Only the id travels with UpdatePaymentScreen, so the order is kept for GetOrderById;
		// number 42 shows it is the kept order that gets posted.
		host.Front.Operations.Keep(order);

		host.Front.Notifications.UpdatePaymentScreen(order.Id);

		Assert.Equal("42", (string)JObject.Parse(receiver.Next())["Order_Receipt"]);
	}

	[Fact]
	public void CultureChanged_WithNoCultures_TakesTheTerminals()
	{
		using var host = new TestHost();
		using var plugin = new SellaLixPlugin();
		var culture = CultureInfo.CurrentCulture;
		var uiCulture = CultureInfo.CurrentUICulture;
		try
		{
			host.Front.Notifications.ChangeCulture(null, null);

			Assert.Equal("fr-FR", CultureInfo.CurrentCulture.Name);
			Assert.Equal("fr-FR", CultureInfo.CurrentUICulture.Name);
		}
		finally
		{
			// The cultures are restored so the plug-in's change does not reach later tests in the
			// same process.
			CultureInfo.CurrentCulture = culture;
			CultureInfo.CurrentUICulture = uiCulture;
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = null;
		}
	}

	[Fact]
	public void Dispose_ReleasesTheSubscriptions()
	{
		using var host = new TestHost();
		using var receiver = new Receiver();
		// Disposed at once, so the order raised next must find no live subscription.
		new SellaLixPlugin().Dispose();

		host.Front.Notifications.ChangeOrder(TestHost.NewOrder());

		Assert.Null(receiver.Next(1000));
	}

	[Fact]
	public async Task SendTransactionData_WithNothingListening_LogsTheErrorAndReturnsFalse()
	{
		using var host = new TestHost();
		var client = new SellaLixHttpClient(new HttpClient(), new SettingsProvider(), new PluginContextWrapper());

		// No Receiver exists here, so the post fails, and the client returns false rather than
		// throwing.
		Assert.False(await client.SendTransactionData(Request.GetRequest(TestHost.NewOrder(), StatusOfOrder.New, new Order[0], "12345")));

		// PluginLog puts the caller's name before the message and ConsoleLog puts the level before
		// both. The line reads "ERROR SendTransactionData: Send failed", then the exception's
		// message.
		Assert.Contains(host.Front.Log.Lines, line => line.StartsWith("ERROR SendTransactionData: Send failed"));
	}
}
