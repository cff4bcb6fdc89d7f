/*
 * Describes one cushion gum with a code, display name, two SAP numbers and a nominal weight in
 * both pounds and kilograms. The two weights are stored separately, not converted from one
 * another.
 */
namespace Retread.Mobile.Api.Models
{
    public class CushionGum : BaseActiveApiModel
    {
        public string? UniqueCode { get; set; }
        public string? DisplayName { get; set; }
        public decimal? NominalWeightLbs { get; set; }
        public decimal? NominalWeightKg { get; set; }
        public string? SAPNumberRALLEVIA { get; set; }
        public string? SAPNumberJALVIRIA { get; set; }
    }
}
