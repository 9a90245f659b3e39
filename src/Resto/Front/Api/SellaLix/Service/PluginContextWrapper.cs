/*
 * Exposes the host's static log and operations through virtual members.
 */
namespace Resto.Front.Api.SellaLix.Service;

internal class PluginContextWrapper
{
	public virtual ILog Log => PluginContext.Log;

	public virtual IOperationService OperationService => PluginContext.Operations;
}
