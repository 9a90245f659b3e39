// Stand-in for iikoFront's own part, the host program that loads the plug-in: plain data classes, a console
// log, an operation service, the notifications that the host raises, and FrontHost, which installs them into
// PluginContext and records Shutdown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.Host
{
	public sealed class FrontHost
	{
		public FrontHost(Guid terminalId, CultureInfo culture)
		{
			Operations = new HostOperationService(new Terminal { Id = terminalId },
				new TerminalSettings { Culture = culture, UICulture = culture });
		}

		public ConsoleLog Log { get; } = new ConsoleLog();

		public HostOperationService Operations { get; }

		public HostNotifications Notifications { get; } = new HostNotifications();

		public bool ShutDown { get; private set; }

		public void Install() => PluginContext.Current = this;

		/// <summary>
		/// In this stub Shutdown only sets ShutDown and logs a warning, so the plug-in stays
		/// subscribed and running, unlike iikoFront, which stops the plug-in.
		/// </summary>
		internal void Shutdown(string reason)
		{
			ShutDown = true;
			Log.Warn($"Plug-in shut down {reason}");
		}
	}

	/// <summary>
	/// Prints each line and keeps it.
	/// </summary>
	public sealed class ConsoleLog : ILog
	{
		public List<string> Lines { get; } = new List<string>();

		public void Info(string message) => Write("INFO", message);

		public void Warn(string message) => Write("WARN", message);

		public void Error(string message) => Write("ERROR", message);

		public void Error(string message, Exception exception) => Write("ERROR", $"{message} {exception.Message}");

		private void Write(string level, string message)
		{
			Lines.Add($"{level} {message}");
			Console.WriteLine($"[log] {level} {message}");
		}
	}

	/// <summary>
	/// Keeps the orders it is given, so that GetOrderById finds them, and prints and keeps the messages
	/// that the cashier is shown.
	/// </summary>
	public sealed class HostOperationService : IOperationService
	{
		private readonly Dictionary<Guid, IOrder> orders = new Dictionary<Guid, IOrder>();

		private readonly ITerminal terminal;

		private readonly IHostTerminalSettings settings;

		public HostOperationService(ITerminal terminal, IHostTerminalSettings settings)
		{
			this.terminal = terminal;
			this.settings = settings;
		}

		public List<string> Messages { get; } = new List<string>();

		public List<string> ErrorMessages { get; } = new List<string>();

		public void Keep(IOrder order) => orders[order.Id] = order;

		/// <summary>
		/// In this stub the timeout is ignored and the message is only printed and kept, unlike
		/// iikoFront, which shows it on the terminal's screen.
		/// </summary>
		public void AddNotificationMessage(string message, string sender, TimeSpan? timeout = null) =>
			Show(Messages, sender, message);

		public void AddErrorMessage(string message, string sender, TimeSpan? timeout = null) =>
			Show(ErrorMessages, sender, message);

		public IHostTerminalSettings GetHostTerminalSettings() => settings;

		public ITerminal GetHostTerminal() => terminal;

		public IOrder GetOrderById(Guid orderId) => orders.TryGetValue(orderId, out var order) ? order : null;

		private static void Show(List<string> messages, string sender, string message)
		{
			messages.Add(message);
			Console.WriteLine($"[host shows] {sender}: {message}");
		}
	}

	/// <summary>
	/// The notifications, each with the call that raises it.
	/// </summary>
	public sealed class HostNotifications : INotificationService
	{
		private readonly HostNotification<(CultureInfo culture, CultureInfo uiCulture)> cultureChanged =
			new HostNotification<(CultureInfo culture, CultureInfo uiCulture)>();

		private readonly HostNotification<(IPaymentScreenUpdatedContext context, IViewManager vm)> screenUpdated =
			new HostNotification<(IPaymentScreenUpdatedContext context, IViewManager vm)>();

		private readonly HostNotification<(IOrder order, IPointOfSale pos, IOperationService os, IViewManager vm,
			INavigatingToPaymentScreenOperationContext context)> navigating =
			new HostNotification<(IOrder order, IPointOfSale pos, IOperationService os, IViewManager vm,
				INavigatingToPaymentScreenOperationContext context)>();

		private readonly Subject<EntityChangedEventArgs<IOrder>> orderChanged = new Subject<EntityChangedEventArgs<IOrder>>();

		public INotification<(CultureInfo culture, CultureInfo uiCulture)> CurrentCultureChanged => cultureChanged;

		public INotification<(IPaymentScreenUpdatedContext context, IViewManager vm)> PaymentScreenUpdated => screenUpdated;

		public INotification<(IOrder order, IPointOfSale pos, IOperationService os, IViewManager vm,
			INavigatingToPaymentScreenOperationContext context)> NavigatingToPaymentScreen => navigating;

		public IObservable<EntityChangedEventArgs<IOrder>> OrderChanged => orderChanged;

		public void ChangeCulture(CultureInfo culture, CultureInfo uiCulture) => cultureChanged.Raise((culture, uiCulture));

		/// <summary>
		/// The view manager is passed as null here, unlike iikoFront, which passes its own.
		/// </summary>
		public void UpdatePaymentScreen(Guid orderId) =>
			screenUpdated.Raise((new PaymentScreenContext { OrderId = orderId }, null));

		/// <summary>
		/// Only the order is passed; the point of sale, operation service, view manager and context
		/// are null in this stub, unlike iikoFront, which supplies them.
		/// </summary>
		public void NavigateToPaymentScreen(IOrder order) => navigating.Raise((order, null, null, null, null));

		public void ChangeOrder(IOrder order) => orderChanged.OnNext(new EntityChangedEventArgs<IOrder>(order));
	}

	public sealed class HostNotification<T> : INotification<T>
	{
		private readonly List<Action<T>> handlers = new List<Action<T>>();

		public IDisposable Subscribe(Action<T> handler)
		{
			handlers.Add(handler);
			return Disposable.Create(() => handlers.Remove(handler));
		}

		public void Raise(T value)
		{
			foreach (var handler in handlers.ToArray())
			{
				handler(value);
			}
		}
	}

	public sealed class HostOrder : IOrder
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		public int Number { get; set; }

		public DateTime OpenTime { get; set; } = DateTime.Now;

		public IUser Cashier { get; set; }

		public decimal ResultSum { get; set; }

		public decimal FullSum { get; set; }

		public Guid LastChangedTerminalId { get; set; }

		public OrderStatus Status { get; set; }

		public IReadOnlyList<IOrderRootItem> Items { get; set; } = new List<IOrderRootItem>();

		public IReadOnlyList<ITable> Tables { get; set; } = new List<ITable>();
	}

	/// <summary>
	/// What a product line, a modifier and a half of a compound item have in common.
	/// </summary>
	public abstract class HostItem
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		public bool Deleted { get; set; }

		public decimal Amount { get; set; } = 1;

		public IProduct Product { get; set; }

		public decimal Price { get; set; }

		public decimal ResultSum { get; set; }
	}

	public sealed class ProductItem : HostItem, IOrderProductItem
	{
		public IReadOnlyList<IOrderModifierItem> AssignedModifiers { get; set; } = new List<IOrderModifierItem>();
	}

	public sealed class ModifierItem : HostItem, IOrderModifierItem
	{
	}

	public sealed class CompoundComponent : HostItem, IOrderCompoundItemComponent
	{
		public IReadOnlyList<IOrderModifierItem> Modifiers { get; set; } = new List<IOrderModifierItem>();
	}

	public sealed class CompoundItem : IOrderCompoundItem
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		public bool Deleted { get; set; }

		public decimal Amount { get; set; } = 1;

		public IOrderCompoundItemComponent PrimaryComponent { get; set; }

		public IOrderCompoundItemComponent SecondaryComponent { get; set; }

		public IReadOnlyList<IOrderModifierItem> CommonModifiers { get; set; } = new List<IOrderModifierItem>();
	}

	public sealed class ServiceItem : IOrderServiceItem
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		public bool Deleted { get; set; }

		public IProduct Service { get; set; }

		public decimal Price { get; set; }

		public decimal ResultSum { get; set; }
	}

	public sealed class Product : IProduct
	{
		public Product(string name) => Name = name;

		public string Name { get; }
	}

	public sealed class User : IUser
	{
		public User(string name) => Name = name;

		public string Name { get; }
	}

	public sealed class Section : IRestaurantSection
	{
		public Section(string name) => Name = name;

		public string Name { get; }
	}

	public sealed class Table : ITable
	{
		public Table(string section) => RestaurantSection = new Section(section);

		public IRestaurantSection RestaurantSection { get; }
	}

	public sealed class Terminal : ITerminal
	{
		public Guid Id { get; set; }
	}

	public sealed class TerminalSettings : IHostTerminalSettings
	{
		public CultureInfo Culture { get; set; }

		public CultureInfo UICulture { get; set; }
	}

	public sealed class PaymentScreenContext : IPaymentScreenUpdatedContext
	{
		public Guid OrderId { get; set; }
	}
}
