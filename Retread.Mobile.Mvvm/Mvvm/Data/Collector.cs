/*
 * Turns a User into a Collector by copying its members with a static AutoMapper mapper, and adds a
 * display name built from the copied first and last names.
 */
using AutoMapper;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Data
{
    public class Collector : User
    {
        private static IMapper Mapper = new MapperConfiguration(config =>
        {
            config.AllowNullCollections = true;
            config.CreateMap<User, Collector>();
        })
            .CreateMapper();

        public Collector()
        {
        }

        /// <summary>
        /// Constructs a <see cref="Collector"/> 
        /// instance from the supplied <paramref name="user"/>.
        /// </summary>
        /// <param name="user"></param>
        public Collector(User user) : base()
        {
            Mapper.Map(user, this);
        }

        /// <summary>
        /// Trim drops the edge space left when either proper-cased part comes out empty.
        /// </summary>
        public string DisplayName => $"{FirstName.ProperCase()} {LastName.ProperCase()}".Trim();
    }
}
