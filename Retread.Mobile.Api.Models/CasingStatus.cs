namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Casing status lookup. Order sets the display or workflow sequence, and the two flags control
    /// which transfers a status allows.
    /// </summary>
    public class CasingStatus : BaseActiveApiModel
    {
        public int? Code { get; set; }
        public string? Name { get; set; }
        public int Order { get; set; }
        public bool IsEligibleForTransferNote { get; set; }
        public bool IsEligibleForInternalTransfer { get; set; }
    }
}
