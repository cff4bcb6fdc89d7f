namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>UserFavoriteTirePattern Entity</summary>
    public class UserFavoriteTirePattern : UserFavorite
    {
    }
}
