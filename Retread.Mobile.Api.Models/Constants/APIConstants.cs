namespace Retread.Mobile.Api.Models.Constants
{
    /// <summary>
    /// Brought in with a static using by the PCT pattern repository.
    /// </summary>
    public static class APIConstants
    {
    }
}
