using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>UserFavoriteTireSize Entity</summary>
    public partial class UserFavoriteTireSize : UserFavorite
    {
    }
}
