/*
 * Creates a favorite account location mapping from a plain user account location mapping by
 * copying its members through a static AutoMapper mapper; only that one direction is configured.
 */
using AutoMapper;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Data
{
    public partial class UserFavoriteAccountLocationMapping : UserAccountLocationMapping
    {
        private static IMapper Mapper = new MapperConfiguration(config =>
        {
            config.AllowNullCollections = true;
            config.CreateMap<UserAccountLocationMapping, UserFavoriteAccountLocationMapping>();
        })
            .CreateMapper();

        public UserFavoriteAccountLocationMapping()
        {

        }

        public UserFavoriteAccountLocationMapping(UserAccountLocationMapping mapping)
        {
            Mapper.Map(mapping, this);
        }
    }
}
