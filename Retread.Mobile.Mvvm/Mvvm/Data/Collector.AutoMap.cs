namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>Represents a Collector </summary>
    [AutoMap(typeof(Shared.Models.User.Smart.Collector), ReverseMap = true)]
    public class Collector : User
    {
    }
}
