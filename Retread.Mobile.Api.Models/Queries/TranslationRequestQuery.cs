/*
 * Request for one locale's translations, naming resource sets in a list that starts empty.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models.Queries
{
    public class TranslationRequestQuery
    {
        public string LocaleId { get; set; }
        public List<string> ResourceSets { get; set; } = [];
    }
}
