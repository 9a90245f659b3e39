/*
 * Builds a dependency container of singleton services, checks the plugin settings, and subscribes
 * to host notifications so that orders reach the shared order-update handler. Culture changes,
 * payment-screen updates, navigation to the payment screen and order changes each get one
 * subscription. Subscriptions are pushed onto a stack and released in reverse order on Dispose,
 * followed by the container. Any failure during setup is reported to the terminal and shuts the
 * plugin down.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reactive.Linq;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.SellaLix.Extensions;
using Resto.Front.Api.SellaLix.Interfaces;
using Resto.Front.Api.SellaLix.Resources;
using Resto.Front.Api.SellaLix.Service;

namespace Resto.Front.Api.SellaLix;

[PluginLicenseModuleId(21079001)]
public class SellaLixPlugin : IFrontPlugin
	{
		#region Fields

		/// <summary>
		/// Filled by ConfigureService and read only once, to build the provider in the constructor.
		/// </summary>
		private readonly IServiceCollection _services = new ServiceCollection();

		/// <summary>
		/// A stack, so that Dispose releases subscriptions in the reverse order they were made.
		/// </summary>
		private readonly Stack<IDisposable> _subscriptions = new Stack<IDisposable>();

		private readonly INavigatingToPaymentScreen _navigatingToPayment;

		private readonly IPaymentScreenUpdated _screenUpdated;

		private readonly IServiceProvider _serviceProvider;

		private readonly IOrderChanged _orderChanged;

		private readonly IValidate _validate;

		#endregion

		#region Constructor

		public SellaLixPlugin()
		{
			PluginLog.DebugInfo(PluginContext.Log, "Start SellaLixPlugin");
			try
			{
				// Registrations must be complete before BuildServiceProvider, because the built
				// provider takes no later additions.
				ConfigureService(_services);
				_serviceProvider = _services.BuildServiceProvider();
				// GetRequiredService throws when a type is not registered, which sends control to
				// the catch below.
				_navigatingToPayment = _serviceProvider.GetRequiredService<INavigatingToPaymentScreen>();
				_screenUpdated = _serviceProvider.GetRequiredService<IPaymentScreenUpdated>();
				_orderChanged = _serviceProvider.GetRequiredService<IOrderChanged>();
				_validate = _serviceProvider.GetRequiredService<IValidate>();

				// The error text lists each missing or invalid setting name, and the thrown
				// exception is handled by the same catch that shuts the plugin down.
				if (!_validate.ValidConfig(out var error))
				{
					throw new PluginSettingsException($"{Resource.Config} {Resource.Invalid}  {Resource.Empty} {error}.");
				}

				_subscriptions.Push(PluginContext.Notifications.CurrentCultureChanged.Subscribe(x =>
					ReinitializeCultureSubscribe(x.Item1, x.Item2)));

				// Subscribe takes a plain callback here, so each async handler is started without
				// the notifier waiting for it to finish.
				_subscriptions.Push(PluginContext.Notifications.PaymentScreenUpdated.Subscribe(async x =>
					await _screenUpdated.ScreenUpdated(x.Item1)));

				_subscriptions.Push(PluginContext.Notifications.NavigatingToPaymentScreen.Subscribe(async x =>
				{
					await _navigatingToPayment.PaymentScreen(x.Item1, x.Item2, x.Item3, x.Item4, x.Item5);
				}));

				// Select turns each change event into the changed order itself.
				_subscriptions.Push(PluginContext.Notifications.OrderChanged.Select(e => e.Entity)
					.Subscribe(async x => { await _orderChanged.OnOrderChanged(x); }));

				PluginContext.Operations.AddNotificationMessage(Resource.PluginStartedSuccessfully ?? string.Empty, nameof(SellaLixPlugin));
			}
			catch (Exception e)
			{
				PluginContext.Operations.AddErrorMessage(Resource.PluginFailedToStart ?? string.Empty, nameof(SellaLixPlugin));
				PluginLog.DebugError(PluginContext.Log, "Plugin not started  ERROR", e);
				PluginContext.Shutdown();
			}

			PluginLog.DebugInfo(PluginContext.Log, nameof(Resource.PluginStartedSuccessfully));
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Every registration is a singleton, so the three notification handlers share one
		/// HandleOrderUpdates instance, with its request cache, and one HttpClient.
		/// </summary>
		private void ConfigureService(IServiceCollection services)
		{
			services.AddSingleton<INavigatingToPaymentScreen, Subscriptions.NavigatingToPaymentScreen>();
			services.AddSingleton<IPaymentScreenUpdated, Subscriptions.PaymentScreenUpdated>();
			services.AddSingleton<ISellaLixHttpClient, SellaLixHttpClient>();
			services.AddSingleton<IHandleOrderUpdates, HandleOrderUpdates>();
			services.AddSingleton<ISettingsProvider, SettingsProvider>();
			services.AddSingleton<IOrderChanged, Subscriptions.OrderChanged>();
			services.AddSingleton<PluginContextWrapper>();
			services.AddSingleton<IValidate, Validate>();
			services.AddSingleton<System.Net.Http.HttpClient>();
		}

		#endregion

		#region Private methods

		private void ReinitializeCultureSubscribe(CultureInfo culture, CultureInfo uiCulture)
		{
			// When both cultures are null, the terminal's own culture settings are used instead.
			if (culture == null && uiCulture == null)
			{
				var settings = PluginContext.Operations.GetHostTerminalSettings();
				uiCulture = settings.UICulture;
				culture = settings.Culture;
			}

			// Sets both the defaults for threads created later and the cultures of the current
			// thread.
			CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.CurrentUICulture = uiCulture;
			CultureInfo.CurrentCulture = culture;
		}

		public void Dispose()
		{
			// Runs only after the subscriptions are gone, so no notification can reach a service
			// once the provider is disposed.
			while (_subscriptions.Count > 0)
			{
				_subscriptions.Pop().Dispose();
			}

			(_serviceProvider as IDisposable)?.Dispose();
		}

		#endregion
	}
