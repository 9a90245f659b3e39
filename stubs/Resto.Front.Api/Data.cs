// Stand-in for iikoFront's plug-in API (Resto.Front.Api.V9): the data types that the plug-in reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Security;

namespace Resto.Front.Api.Data.Common
{
	public interface IEntity
	{
		Guid Id { get; }
	}

	public readonly struct EntityChangedEventArgs<T>
	{
		public EntityChangedEventArgs(T entity)
		{
			Entity = entity;
		}

		public T Entity { get; }
	}
}

namespace Resto.Front.Api.Data.Orders
{
	public enum OrderStatus
	{
		New,
		Bill,
		Closed,
		Deleted
	}

	public interface IOrder : IEntity
	{
		int Number { get; }

		DateTime OpenTime { get; }

		IUser Cashier { get; }

		decimal ResultSum { get; }

		decimal FullSum { get; }

		Guid LastChangedTerminalId { get; }

		OrderStatus Status { get; }

		IReadOnlyList<IOrderRootItem> Items { get; }

		IReadOnlyList<ITable> Tables { get; }
	}

	public interface IOrderRootItem : IEntity
	{
		bool Deleted { get; }
	}

	public interface IOrderCookingItem : IOrderRootItem
	{
		decimal Amount { get; }
	}

	public interface IOrderProductItem : IOrderCookingItem
	{
		IProduct Product { get; }

		decimal Price { get; }

		decimal ResultSum { get; }

		IReadOnlyList<IOrderModifierItem> AssignedModifiers { get; }
	}

	public interface IOrderCompoundItem : IOrderCookingItem
	{
		IOrderCompoundItemComponent PrimaryComponent { get; }

		/// <summary>
		/// Null when the item is not split.
		/// </summary>
		IOrderCompoundItemComponent SecondaryComponent { get; }

		IReadOnlyList<IOrderModifierItem> CommonModifiers { get; }
	}

	public interface IOrderCompoundItemComponent : IEntity
	{
		IProduct Product { get; }

		decimal Price { get; }

		decimal ResultSum { get; }

		IReadOnlyList<IOrderModifierItem> Modifiers { get; }
	}

	public interface IOrderServiceItem : IOrderRootItem
	{
		IProduct Service { get; }

		decimal Price { get; }

		decimal ResultSum { get; }
	}

	public interface IOrderModifierItem : IEntity
	{
		IProduct Product { get; }

		decimal Amount { get; }

		decimal Price { get; }

		decimal ResultSum { get; }

		bool Deleted { get; }
	}
}

namespace Resto.Front.Api.Data.Assortment
{
	public interface IProduct
	{
		string Name { get; }
	}
}

namespace Resto.Front.Api.Data.Security
{
	public interface IUser
	{
		string Name { get; }
	}
}

namespace Resto.Front.Api.Data.Organization
{
	public interface IPointOfSale
	{
	}

	public interface IHostTerminalSettings
	{
		CultureInfo Culture { get; }

		CultureInfo UICulture { get; }
	}

	public interface ITerminal : IEntity
	{
	}
}

namespace Resto.Front.Api.Data.Organization.Sections
{
	public interface ITable
	{
		IRestaurantSection RestaurantSection { get; }
	}

	public interface IRestaurantSection
	{
		string Name { get; }
	}
}

namespace Resto.Front.Api.OperationContexts
{
	public interface IPaymentScreenUpdatedContext
	{
		Guid OrderId { get; }
	}

	public interface INavigatingToPaymentScreenOperationContext
	{
	}
}

namespace Resto.Front.Api.UI
{
	public interface IViewManager
	{
	}
}
