/*
 * States whether a feature is allowed, with its unique and display names and its operation
 * permissions. The names and the list all default to empty values rather than null.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class UserFeaturePermission : BaseApiModel
    {
        public string UniqueName { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public bool IsAllowed { get; set; }
        public List<UserOperationPermission> Operations { get; set; } = new List<UserOperationPermission>();
    }
}
