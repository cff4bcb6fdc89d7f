namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>UserFavoriteTireSize Entity</summary>
    public class UserFavoriteTireSize : UserFavorite
    {
    }
}
