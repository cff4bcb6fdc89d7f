/*
 * Creates a tire size favorite from a general user favorite; the copy constructor maps its members
 * onto the new instance with a static mapper set up for that direction only.
 */
using AutoMapper;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    public partial class UserFavoriteTireSize : UserFavorite
    {
        public UserFavoriteTireSize()
        {

        }

        public UserFavoriteTireSize(UserFavorite favorite)
        {
            Mapper.Map(favorite, this);
        }

        private static IMapper Mapper = new MapperConfiguration(config =>
        {
            config.AllowNullCollections = true;
            config.CreateMap<UserFavorite, UserFavoriteTireSize>();
        })
            .CreateMapper();
    }
}
