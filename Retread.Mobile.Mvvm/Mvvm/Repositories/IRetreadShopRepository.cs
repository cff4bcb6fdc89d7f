/*
 * Queries retread shops by a caller-supplied filter, plus a shop's tire sizes and printers.
 */
using Retread.Mobile.Api.Models;

using System.Linq.Expressions;

namespace Retread.Mobile.Mvvm.Repositories
{
    public interface IRetreadShopRepository
    {
        /// <summary>
        /// The filter is an expression tree, so an implementation can translate it rather than only
        /// invoke it.
        /// </summary>
        Task<List<RetreadShop>> GetRetreadShopsAsync(Expression<Func<RetreadShop, bool>> predicate);
        /// <summary>
        /// Returns int values, not TireSize models.
        /// </summary>
        Task<List<int>> GetTireSizesForRetreadShopAsync(long shopId);

        Task<List<RetreadShopPrinter>> GetPrintersForRetreadShopAsync(long shopId);

        Task<List<RetreadShopPrinter>> GetPrintersAsync();

        Task<bool> HasPrinterAsync();
    }
}
