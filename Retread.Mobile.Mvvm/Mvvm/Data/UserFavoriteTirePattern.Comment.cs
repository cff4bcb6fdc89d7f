using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>UserFavoriteTirePattern Entity</summary>
    public partial class UserFavoriteTirePattern : UserFavorite
    {
    }
}
