/*
 * Wraps a generic tire inventory snapshot detail in a casing-specific subtype and back, using one
 * AutoMapper mapper built once per type with maps in both directions: the copy constructor maps
 * in, and ToTireInventorySnapshotDetail maps back out.
 */
using AutoMapper;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    public class CasingSnapshotDetail : TireInventorySnapshotDetail
    {
        private static readonly IMapper Mapper = new MapperConfiguration(config =>
        {
            config.AllowNullCollections = true;
            config.CreateMap<TireInventorySnapshotDetail, CasingSnapshotDetail>();
            config.CreateMap<CasingSnapshotDetail, TireInventorySnapshotDetail>();
        })
            .CreateMapper();

        public CasingSnapshotDetail()
        {

        }

        public CasingSnapshotDetail(TireInventorySnapshotDetail snapshotDetail)
        {
            Mapper.Map(snapshotDetail, this);
        }

        public TireInventorySnapshotDetail ToTireInventorySnapshotDetail()
        {
            // Returns a new object of exactly the base type, not this subtype, built through the
            // reverse map.
            return Mapper.Map<TireInventorySnapshotDetail>(this);
        }
    }
}
