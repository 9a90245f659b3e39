using System;
using Newtonsoft.Json;
using Math = System.Math;

namespace Resto.Front.Api.SellaLix.Models {
    /// <summary>
    ///     Позиция заказа
    /// </summary>
    public class Order : Entity, IEquatable<Order> {

        /// <summary>
        ///     Наименование
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; private set; }

        /// <summary>
        ///     Количество
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal Quantity { get; private set; }

        /// <summary>
        ///     Цена
        /// </summary>
        [JsonProperty("Price")]
        public decimal Price { get; private set; }

        /// <summary>
        ///     Сумма
        /// </summary>
        [JsonProperty("Amount")]
        public decimal Amount { get; private set; }

        /// <summary>
        /// Money is rounded to 2 places, as Request rounds its totals.
        /// </summary>
        internal Order(Guid id, string name, decimal quantity, decimal price, decimal amount) : base(id) {
            Name = name;
            Quantity = quantity;
            Price = Math.Round(price, 2);
            Amount = Math.Round(amount, 2);
        }

        /// <summary>
        ///     Проверить на равенство
        /// </summary>
        public static bool operator ==(Order first, Order second) {
            return ReferenceEquals(first, second) || ((object)first != null && first.Equals(second));
        }

        /// <summary>
        ///     Проверить на неравенство
        /// </summary>
        public static bool operator !=(Order first, Order second) {
            return !(first == second);
        }

        /// <summary>
        ///     Проверить на равенство с позицией заказа
        /// </summary>
        /// <param name="other">Позиция заказа</param>
        /// <returns>Равна ли позиция текущей позиции заказа</returns>
        public bool Equals(Order other) {
            if ((object)other == null) {
                return false;
            }

            return base.Equals(other) && Name == other.Name && Quantity == other.Quantity && Price == other.Price &&
                   Amount == other.Amount;
        }

        /// <summary>
        ///     Проверить на равенство с объектом
        /// </summary>
        /// <param name="obj">Объект</param>
        /// <returns>Равен ли объект текущей позиции заказа</returns>
        public override bool Equals(object obj) {
            var e = obj as Order;
            return ((object)e != null) && Equals(e);
        }

        /// <summary>
        ///     Получить хэш-код позиции заказа
        /// </summary>
        /// <returns>Хэш-код позиции заказа</returns>
        public override int GetHashCode() {
            return HashCode.Combine(base.GetHashCode(), Name, Quantity, Price, Amount);
        }
    }
}
