/*
 * Converts between a tire inventory snapshot detail and its finished-goods subtype through a
 * static AutoMapper mapper configured both ways: the copy constructor maps in,
 * ToTireInventorySnapshotDetail maps back out.
 */
using AutoMapper;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    public class FinishedGoodsSnapshotDetail : TireInventorySnapshotDetail
    {
        private static readonly IMapper Mapper = new MapperConfiguration(config =>
        {
            // With null collections allowed, a null collection on the source stays null on the
            // target instead of becoming an empty one.
            config.AllowNullCollections = true;
            config.CreateMap<TireInventorySnapshotDetail, FinishedGoodsSnapshotDetail>();
            config.CreateMap<FinishedGoodsSnapshotDetail, TireInventorySnapshotDetail>();
        })
            .CreateMapper();

        public FinishedGoodsSnapshotDetail()
        {
        }

        public FinishedGoodsSnapshotDetail(TireInventorySnapshotDetail snapshotDetail)
        {
            Mapper.Map(snapshotDetail, this);
        }

        public TireInventorySnapshotDetail ToTireInventorySnapshotDetail()
        {
            return Mapper.Map<TireInventorySnapshotDetail>(this);
        }
    }
}
