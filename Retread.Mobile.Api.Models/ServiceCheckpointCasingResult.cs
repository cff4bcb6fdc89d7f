/*
 * Returns a chosen casing with its image URL, any duplicate casings, and its services. Both lists
 * default to empty.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class ServiceCheckpointCasingResult
    {
        public Casing Casing { get; set; } // the selected service record
        public string CasingImageURL { get; set; }
        public List<Casing> DuplicateCasings { get; set; } = new List<Casing>();
        public List<CasingService> CasingServices { get; set; } = new List<CasingService>();
    }
}
