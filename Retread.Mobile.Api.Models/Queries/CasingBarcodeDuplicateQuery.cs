/*
 * Request listing barcodes to check for duplicates; the list starts null.
 */
namespace Retread.Mobile.Api.Models.Queries
{
    public class CasingBarcodeDuplicateQuery
    {
        public List<string> Barcodes { get; set; }
    }
}
