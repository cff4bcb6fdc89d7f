namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>UserFavoriteTireBrand Entity</summary>
    public class UserFavoriteTireBrand : UserFavorite
    {
    }
}
