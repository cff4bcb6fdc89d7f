/*
 * Describes a named location with its address lines, postal code, optional city, region and
 * country ids, a default flag, and the shops it is linked to.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class Location : BaseActiveApiModel
    {
        public string Name { get; set; }
        public byte? Type { get; set; }
        public string Alias { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int? CityId { get; set; }
        public int? RegionId { get; set; }
        public int? CountryId { get; set; }
        public string PostalCode { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// PlaceName and the region names are plain text kept beside the CityId and RegionId ids.
        /// This class does not derive either one from the other.
        /// </summary>
        public string PlaceName { get; set; }
        public string RegionName { get; set; }
        public string RegionNameShort { get; set; }
        public List<long> RetreadShopIds { get; set; }
    }
}
