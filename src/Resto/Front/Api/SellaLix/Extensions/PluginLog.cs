using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Resto.Front.Api.SellaLix.Extensions;

/// <summary>
/// Writes one line per call: the caller's member name, the message and the value, if any. A sequence
/// is joined; an exception goes to the log as an exception.
/// </summary>
internal static class PluginLog
{
	#region Public methods

	public static void DebugInfo(ILog log, string message, object value = null, [CallerMemberName] string caller = "")
	{
		log.Info(Line(caller, message, value));
	}

	public static void DebugWarn(ILog log, string message, object value = null, [CallerMemberName] string caller = "")
	{
		log.Warn(Line(caller, message, value));
	}

	public static void DebugError(ILog log, string message, object value = null, [CallerMemberName] string caller = "")
	{
		if (value is Exception exception)
		{
			log.Error(Line(caller, message, null), exception);
		}
		else
		{
			log.Error(Line(caller, message, value));
		}
	}

	#endregion

	#region Private methods

	private static string Line(string caller, string message, object value)
	{
		if (value is IEnumerable sequence && !(value is string))
		{
			value = string.Join(", ", sequence.Cast<object>());
		}

		return value == null ? $"{caller}: {message}" : $"{caller}: {message} {value}";
	}

	#endregion
}
