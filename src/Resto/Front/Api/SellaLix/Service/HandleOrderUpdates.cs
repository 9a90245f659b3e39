using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Enums;
using Resto.Front.Api.SellaLix.Extensions;
using Resto.Front.Api.SellaLix.Interfaces;
using Resto.Front.Api.SellaLix.ItemFactory;
using Resto.Front.Api.SellaLix.Models;

namespace Resto.Front.Api.SellaLix.Service;

internal class HandleOrderUpdates : IHandleOrderUpdates
{
	#region Fields

	/// <summary>
	/// Bill, Closed and Deleted all map to Closed. New stays New only for an order's first request
	/// (see GetStatusOfOrder). Any other status throws.
	/// </summary>
	private static readonly Dictionary<OrderStatus, StatusOfOrder> StatusMapping =
		new Dictionary<OrderStatus, StatusOfOrder>
		{
			{ OrderStatus.New, StatusOfOrder.New },
			{ OrderStatus.Bill, StatusOfOrder.Closed },
			{ OrderStatus.Closed, StatusOfOrder.Closed },
			{ OrderStatus.Deleted, StatusOfOrder.Closed }
		};

	private readonly Guid _hostTerminalId;

	private readonly ISettingsProvider _settingsProvider;

	private readonly ISellaLixHttpClient _httpClient;

	private readonly ILog _logger;

	#endregion

	#region Properties

	public Dictionary<Guid, Request> RequestDictionary { get; set; }

	#endregion

	#region Constructor

	public HandleOrderUpdates(PluginContextWrapper pluginContext, ISettingsProvider settingsProvider,
		ISellaLixHttpClient httpClient)
	{
		_hostTerminalId = pluginContext.OperationService.GetHostTerminal().Id;
		_logger = pluginContext.Log;
		_settingsProvider = settingsProvider;
		_httpClient = httpClient;
		RequestDictionary = new Dictionary<Guid, Request>();
	}

	#endregion

	#region Public methods

	/// <summary>
	/// Only changes made on the terminal whose id is _hostTerminalId are processed. All others are
	/// logged and skipped.
	/// </summary>
	public async Task ProcessOrderUpdates(IOrder order)
	{
		if (order.LastChangedTerminalId != _hostTerminalId)
		{
			PluginLog.DebugInfo(_logger,
				$"(order.LastChangedTerminalId is {order.LastChangedTerminalId} != _hostTerminalId is {_hostTerminalId})\t End: order.Id = {order.Id}");
			return;
		}

		IEnumerable<Order> orderItems = GetOrderItems(order);
		// request stays null when the order has no cached entry.
		bool isExists =
			RequestDictionary.TryGetValue(order.Id, out var request);

		var status = GetStatusOfOrder(order.Status, false);

		var newRequest =
			Request.GetRequest(order, status, orderItems, _settingsProvider.POS_ID);
		// A known order that has changed while New goes InProgress; an unchanged one keeps its status.
		if (isExists && newRequest != request)
		{
			newRequest = Request.GetRequest(order, GetStatusOfOrder(order.Status, true), orderItems, _settingsProvider.POS_ID);
		}
		if (!isExists)
		{
			RequestDictionary.Add(order.Id, newRequest);
		}

		// A first-seen order always differs from the null lookup, so it is always sent. A known
		// order is recached and resent only when its new request compares unequal to the cached
		// one. A failed post puts the cache back, so that the next update sends the change again.
		if (request != newRequest)
		{
			RequestDictionary[order.Id] = newRequest;
			if (!await _httpClient.SendTransactionData(newRequest))
			{
				if (isExists)
				{
					RequestDictionary[order.Id] = request;
				}
				else
				{
					RequestDictionary.Remove(order.Id);
				}
			}
		}
	}

	#endregion

	#region Private methods

	/// <summary>
	/// Example: an order first seen as New gives New. The same order seen again changed while still
	/// New gives InProgress. An order in Bill gives Closed.
	/// </summary>
	private StatusOfOrder GetStatusOfOrder(OrderStatus orderStatus, bool isExistingRequest)
	{
		if (orderStatus == OrderStatus.New && isExistingRequest)
		{
			return StatusOfOrder.InProgress;
		}

		if (StatusMapping.TryGetValue(orderStatus, out var sellaLixOrderStatus))
		{
			return sellaLixOrderStatus;
		}

		throw new NotSupportedException($"{orderStatus} not supported.");
	}

	/// <summary>
	/// Deleted items are dropped, and one item may expand into several lines. An unsupported item
	/// type throws and aborts the whole update.
	/// </summary>
	private IEnumerable<Order> GetOrderItems(IOrder order)
	{
		List<Order> orderPositions = new List<Order>();
		foreach (var orderItem in order.Items.Where(item => !item.Deleted))
		{
			var list = orderItem switch
			{
				IOrderCompoundItem compoundItem => CompoundPositionLine.FromOrderRootItem(compoundItem),
				IOrderServiceItem service => ServicePositionLine.FromOrderRootItem(service),
				IOrderProductItem product => OrderProductItem.FromOrderRootItem(product),
				_ => throw new NotSupportedException($"{orderItem.GetType().Name} not supported.")
			};
			orderPositions.AddRange(list);
		}

		return orderPositions;
	}

	#endregion
}
