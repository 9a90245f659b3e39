using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.SellaLix.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Math = System.Math;

namespace Resto.Front.Api.SellaLix.Models {
    /// <summary>
    ///     Объект запроса
    /// </summary>
    public class Request : Entity, IEquatable<Request> {

        [JsonProperty("POS_ID")]
        public string POSID { get; private set; }

        /// <summary>
        ///     Номер чека
        /// </summary>
        [JsonProperty("Order_Receipt")]
        public string OrderReceipt { get; private set; }

        /// <summary>
        ///     Время открытия заказа
        /// </summary>
        [JsonProperty("Time_Of_Open_Order")]
        public DateTime TimeOfOpenOrder { get; private set; }

        /// <summary>
        ///     Текущее время
        /// </summary>
        [JsonProperty("Current_Time")]
        public DateTime CurrentTime { get; private set; } = DateTime.UtcNow;

        /// <summary>
        ///     Состояние заказа
        /// </summary>
        [JsonProperty("order_status")]
        public StatusOfOrder OrderStatus { get; private set; }

        /// <summary>
        ///     Кассир
        /// </summary>
        [JsonProperty("Cashier")]
        public string Cashier { get; private set; }

        /// <summary>
        ///     Сумма заказа
        /// </summary>
        [JsonProperty("Total_Amount")]
        public decimal TotalAmount { get; private set; }

        /// <summary>
        ///     Сумма скидки
        /// </summary>
        [JsonProperty("Total_Discount")]
        public decimal TotalDiscount { get; private set; }

        /// <summary>
        ///     Список товаров в заказе
        /// </summary>
        [JsonProperty("Order")]
        public IEnumerable<Order> Orders { get; private set; }

        /// <summary>
        /// The base identity is the order's Id, so every request built for the same order shares
        /// the Entity identity.
        /// </summary>
        [JsonConstructor]
        private Request(IOrder order, StatusOfOrder statusOfOrder, IEnumerable<Order> orders, string POS_ID) : base(order.Id) {
            OrderReceipt = order.Number.ToString();
            TimeOfOpenOrder = order.OpenTime;
            OrderStatus = statusOfOrder;
            // An order without a cashier is reported as "Default".
            Cashier = order.Cashier?.Name ?? "Default";
            // Math.Round on decimal rounds half to even by default, so 2.345 becomes 2.34.
            // Discount is derived as FullSum minus ResultSum; for example, 1000.456 and 900.123
            // give TotalAmount 900.12 and TotalDiscount 100.33.
            TotalAmount = Math.Round(order.ResultSum, 2);
            TotalDiscount = Math.Round(order.FullSum - order.ResultSum, 2);
            Orders = orders;
            POSID = POS_ID;
        }

        internal static Request GetRequest(IOrder order, StatusOfOrder statusOfOrder, IEnumerable<Order> orders, string POS_ID) {
            return new Request(order, statusOfOrder, orders, POS_ID);
        }

        /// <summary>
        ///     Проверить на равенство
        /// </summary>
        public static bool operator ==(Request first, Request second) {
            return ReferenceEquals(first, second) || ((object)first != null && first.Equals(second));
        }

        /// <summary>
        ///     Проверить на неравенство
        /// </summary>
        public static bool operator !=(Request first, Request second) {
            return !(first == second);
        }

        /// <summary>
        ///     Проверить на равенство с объектом запроса
        /// </summary>
        /// <param name="other">Объект запроса</param>
        /// <returns>Равен ли объект текущего объекту запроса</returns>
        public bool Equals(Request other) {
            if ((object)other == null) {
                return false;
            }

            // Items are compared element by element in order, and SequenceEqual throws if either
            // Orders is null. CurrentTime, TimeOfOpenOrder and Cashier are left out, so two
            // snapshots of an unchanged order taken at different moments compare equal.
            return base.Equals(other) && this.POSID == other.POSID && OrderReceipt == other.OrderReceipt && TotalAmount == other.TotalAmount &&
                   TotalDiscount == other.TotalDiscount && OrderStatus == other.OrderStatus && this.Orders.SequenceEqual(other.Orders);
        }

        /// <summary>
        ///     Проверить на равенство с объектом
        /// </summary>
        /// <param name="obj">Объект</param>
        /// <returns>Равен ли объект текущей сущности</returns>
        public override bool Equals(object obj) {
            var e = obj as Request;
            return ((object)e != null) && Equals(e);
        }

        /// <summary>
        ///     Получить хэш-код объекта запроса
        /// </summary>
        /// <returns>Хэш-код объекта запроса</returns>
        public override int GetHashCode() {
            return HashCode.Combine(base.GetHashCode(), POSID, OrderReceipt, TotalAmount, TotalDiscount, OrderStatus,
                Orders.Aggregate(0, (hash, order) => HashCode.Combine(hash, order)));
        }
    }
}
