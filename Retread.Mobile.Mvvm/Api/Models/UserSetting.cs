/*
 * Stores one named setting for a user, as a name and value pair of strings.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents a User Setting </summary>
    public class UserSetting
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>The user id.</summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public long UserId { get; set; }

        /// <summary>
        /// Both strings are optional, and nothing here makes a name unique per user.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? SettingName { get; set; }

        /// <summary>
        /// SettingValue is text, so callers convert any other type themselves.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? SettingValue { get; set; }

        /// <summary>Indicates whether is Deleted or not</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        #endregion properties
    }
}
