using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary> Represents a User Favorite Account Location Mapping </summary>
    public partial class UserFavoriteAccountLocationMapping : UserAccountLocationMapping
    {
    }
}
