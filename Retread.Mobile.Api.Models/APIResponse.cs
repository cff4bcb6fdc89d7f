using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Result of an API call without a payload: ErrorCode is one of <see cref="ErrorCodes"/>.
    /// </summary>
    public class APIResponse
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsSuccess => ErrorCode == ErrorCodes.Success;
    }

    /// <summary>
    /// Typed response wrapper. Data carries the payload on top of whatever the non-generic
    /// APIResponse holds.
    /// </summary>
    public class APIResponse<T> : APIResponse
    {
        public T Data { get; set; }
    }
}
