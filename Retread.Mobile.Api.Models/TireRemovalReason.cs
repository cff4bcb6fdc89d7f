/*
 * Extends Damage with a flag marking the entry as a tire removal reason.
 */
namespace Retread.Mobile.Api.Models
{
    public class TireRemovalReason : Damage
    {
        public bool IsTireRemovalReason { get; set; }
    }
}
