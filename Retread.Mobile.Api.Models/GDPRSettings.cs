/*
 * Holds the privacy policy and terms-and-conditions URLs given to the app.
 */
namespace Retread.Mobile.Api.Models
{
    public class GDPRSettings
    {
        public string PrivacyPolicyUrl { get; set; }
        public string TermsAndConditionsUrl { get; set; }
    }
}
