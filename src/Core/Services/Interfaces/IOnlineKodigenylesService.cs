/*
 * Sends an OnlineRegisztracioRequest asynchronously and returns the response as a Task.
 */
using Konverter.Core.Models;
using System.Threading.Tasks;

namespace Konverter.Core.Services.Interfaces
{
    public interface IOnlineKodigenylesService
    {
        Task<OnlineRegisztracioResponse> KodIgenylesAsync(OnlineRegisztracioRequest request);

    }
}
