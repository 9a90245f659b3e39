/*
 * Reads the plugin settings from the application settings, returning the section list as strings,
 * or as an empty sequence when the setting is null.
 */
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.SellaLix.Interfaces;

namespace Resto.Front.Api.SellaLix.Service
{
	internal class SettingsProvider : ISettingsProvider
	{
		public IEnumerable<string> IncludeRestaurantSectionsList => Properties.Settings.Default.IncludeRestaurantSectionsList?.Cast<string>() ??
		                 System.Array.Empty<string>();
		public string POS_ID => Properties.Settings.Default.POS_ID;
		public string ServerURL => Properties.Settings.Default.ServerURL;
	}
}
