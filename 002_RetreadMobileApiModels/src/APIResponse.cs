namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Typed response wrapper. Data carries the payload on top of whatever the non-generic
    /// APIResponse holds.
    /// </summary>
    public class APIResponse<T> : APIResponse
    {
        public T Data { get; set; }
    }
}
