// Stand-in for iikoFront's plug-in API (Resto.Front.Api.V9): only the members that the plug-in calls.
using System;
using System.Globalization;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
	public interface IFrontPlugin : IDisposable
	{
	}

	/// <summary>
	/// The host's services; the stand-in host installs them (see Host.FrontHost.Install).
	/// </summary>
	public static class PluginContext
	{
		/// <summary>
		/// Stays null until FrontHost.Install sets it, so every member below throws
		/// NullReferenceException if read before Install.
		/// </summary>
		internal static Host.FrontHost Current;

		public static ILog Log => Current.Log;

		public static IOperationService Operations => Current.Operations;

		public static INotificationService Notifications => Current.Notifications;

		public static void Shutdown(string reason = null) => Current.Shutdown(reason);
	}

	public interface ILog
	{
		void Info(string message);

		void Warn(string message);

		void Error(string message);

		void Error(string message, Exception exception);
	}

	public interface IOperationService
	{
		void AddNotificationMessage(string message, string sender, TimeSpan? timeout = null);

		void AddErrorMessage(string message, string sender, TimeSpan? timeout = null);

		IHostTerminalSettings GetHostTerminalSettings();

		ITerminal GetHostTerminal();

		IOrder GetOrderById(Guid orderId);
	}

	public interface INotification<out T>
	{
		IDisposable Subscribe(Action<T> handler);
	}

	public interface INotificationService
	{
		INotification<(CultureInfo culture, CultureInfo uiCulture)> CurrentCultureChanged { get; }

		INotification<(IPaymentScreenUpdatedContext context, IViewManager vm)> PaymentScreenUpdated { get; }

		INotification<(IOrder order, IPointOfSale pos, IOperationService os, IViewManager vm,
			INavigatingToPaymentScreenOperationContext context)> NavigatingToPaymentScreen { get; }

		IObservable<EntityChangedEventArgs<IOrder>> OrderChanged { get; }
	}
}

namespace Resto.Front.Api.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginLicenseModuleIdAttribute : Attribute
	{
		/// <summary>
		/// The module id is not kept in this stub, so nothing checks a licence, unlike iikoFront,
		/// which uses it for the plug-in's licence.
		/// </summary>
		public PluginLicenseModuleIdAttribute(int moduleId)
		{
		}
	}
}

namespace Resto.Front.Api.Exceptions
{
	public class PluginSettingsException : Exception
	{
		public PluginSettingsException(string message) : base(message)
		{
		}
	}
}
