/*
 * Base classes that give derived API models a long Id, an UpdatedAt time and a Deleted flag, with
 * IsActive added for models that can be switched off.
 */
using System;

namespace Retread.Mobile.Api.Models
{
    public abstract class BaseApiModel
    {
        public long Id { get; set; }
        public DateTime UpdatedAt { get; set; }
        public bool Deleted { get; set; }
    }

    public abstract class BaseActiveApiModel : BaseApiModel
    {
        public bool IsActive { get; set; }
    }
}
