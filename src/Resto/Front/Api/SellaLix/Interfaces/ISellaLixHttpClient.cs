/*
 * Sends one request; the Task's result tells whether it was taken.
 */
using System.Threading.Tasks;
using Resto.Front.Api.SellaLix.Models;

namespace Resto.Front.Api.SellaLix.Interfaces;

internal interface ISellaLixHttpClient
{
	Task<bool> SendTransactionData(Request request);
}
