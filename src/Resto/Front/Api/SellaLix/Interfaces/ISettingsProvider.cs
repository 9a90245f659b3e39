/*
 * Read-only settings: the sections to include, the POS id and the server address.
 */
using System.Collections.Generic;

namespace Resto.Front.Api.SellaLix.Interfaces;

internal interface ISettingsProvider
{
	IEnumerable<string> IncludeRestaurantSectionsList { get; }

	string POS_ID { get; }

	string ServerURL { get; }
}
