using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// This is a per-user setting record
    /// </summary>
    public class UserSetting : BaseApiModel
    {
        /// <summary>
        /// The user this setting belongs to; SettingName and SettingValue are stored as plain
        /// strings with no type of their own.
        /// </summary>
        public long UserId { get; set; }
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
    }
}
