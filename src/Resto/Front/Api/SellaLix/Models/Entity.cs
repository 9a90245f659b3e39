using System;
using System.Text.Json.Serialization;

namespace Resto.Front.Api.SellaLix.Models {
    /// <summary>
    ///     Сущность
    /// </summary>
    public abstract class Entity : IEquatable<Entity>, IComparable<Entity> {

        [JsonIgnore] public Guid Id { get; protected set; }

        protected Entity(Guid guid) {
            Id = guid;
        }

        /// <summary>
        ///     Проверить на равенство
        /// </summary>
        public static bool operator ==(Entity first, Entity second) {
            // The reference check covers both-null and same-instance cases, and the object cast
            // keeps the null test from calling this operator again.
            return ReferenceEquals(first, second) || ((object)first != null && first.Equals(second));
        }

        /// <summary>
        ///     Проверить на неравенство
        /// </summary>
        public static bool operator !=(Entity first, Entity second) {
            return !(first == second);
        }

        /// <summary>
        ///     Проверить на равенство с объектом
        /// </summary>
        /// <param name="obj">Объект</param>
        /// <returns>Равен ли объект текущей сущности</returns>
        public override bool Equals(object obj) {
            // The runtime types must match exactly, so entities of different subclasses are never
            // equal even when their Ids are.
            if (obj == null || obj.GetType() != this.GetType()) {
                return false;
            }

            var e = obj as Entity;
            return ((object)e != null) && Equals(e);
        }

        /// <summary>
        ///     Проверить на равенство с сущностью
        /// </summary>
        /// <param name="other">Сущность</param>
        /// <returns>Равна ли сущность текущей сущности</returns>
        public bool Equals(Entity other) {
            // Identity rests on Id alone; no other state takes part.
            return (object)other != null && Id == other.Id;
        }

        /// <summary>
        ///     Получить хэш-код сущности
        /// </summary>
        /// <returns>Хэш-код сущности</returns>
        public override int GetHashCode() {
            return Id.GetHashCode();
        }

        /// <summary>
        ///     Сравнить с сущностью
        /// </summary>
        /// <param name="other">Сущность</param>
        public int CompareTo(Entity other) {
            // A null sorts before any entity; otherwise the order follows Guid comparison.
            if ((object)other == null) {
                return 1;
            }
            return Id.CompareTo(other.Id);
        }
    }
}
