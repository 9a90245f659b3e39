using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.SellaLix.Enums;

/// <summary>
/// The order's state as SellaLix knows it, sent by name.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum StatusOfOrder
{
	New,
	InProgress,
	Closed
}
