namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Detail sent when a casing owner cannot be matched. It carries only the owner name.
    /// </summary>
    public class CasingOwnerNotFoundDetail
    {
        public string CasingOwnerName { get; set; }
    }
}
