/*
 * Links a company to an account and, when AccountLocationId is not null, to a location as well.
 */
namespace Retread.Mobile.Api.Models
{
    public class CompanyAccountMapping : BaseActiveApiModel
    {
        public int CompanyId { get; set; }
        public long AccountId { get; set; }
        public long? AccountLocationId { get; set; }
    }
}
