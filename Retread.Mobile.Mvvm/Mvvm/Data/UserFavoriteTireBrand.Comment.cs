using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>UserFavoriteTireBrand Entity</summary>
    public partial class UserFavoriteTireBrand : UserFavorite
    {
    }
}
