namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// This permission is specific to the passed in user to a specific operation
    /// </summary>
    public class UserOperationPermission : BaseActiveApiModel
    {
        /// <summary>
        /// Name and Key default to empty strings rather than null, so a permission built without
        /// them still reads as text.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        public string Key { get; set; } = string.Empty;

        /// <summary>
        /// This permission is always the primary permission (1 per page in the backend)
        /// </summary>
        public bool IsPrimary { get; set; }

        /// <summary>
        /// This operation is authorized for the given user
        /// </summary>
        public bool IsAuthorized { get; set; }
    }
}
