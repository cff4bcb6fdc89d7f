/*
 * Builds permission name strings as nested static classes that follow the feature hierarchy. Each
 * string starts with the Application prefix, then the feature path, then usually an operation,
 * joined by dots. Top-level feature names are const. Nested feature names and all operation
 * strings are static readonly and are set by each class's static initializer through
 * interpolation. A nested feature's name starts with its parent's name, so the class nesting shows
 * up as the dotted path.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public static class MobilePermission
    {
        /// <summary>
        /// This prefix begins every permission string below, so changing it renames every
        /// permission at once.
        /// </summary>
        public const string Application = "BASysMobile";

        public static class Collection
        {
            /// <summary>
            /// Each top-level Feature is a single const segment, and nested features extend it with
            /// a dot, as in Collection.WorkOrder.
            /// </summary>
            public const string Feature = "Collection";

            public static class Operations
            {
                /// <summary>
                /// Each operation joins prefix, feature and operation name, so View here is the
                /// Application prefix followed by ".Collection.View".
                /// </summary>
                public static readonly string View = $"{Application}.{Feature}.View";
                /// <summary>
                /// The value ends in DisableC&amp;C, which differs from the field name DisableCnc.
                /// </summary>
                public static readonly string DisableCnc = $"{Application}.{Feature}.DisableC&C";
                public static readonly string RequireADJClaim = $"{Application}.{Feature}.RequireADJClaim";
            }

            public static class WorkOrder
            {
                /// <summary>
                /// This is qualified with MobilePermission.Collection because a bare Feature would
                /// resolve to this field itself, which is still null while it is being initialized,
                /// and would give just ".WorkOrder".
                /// </summary>
                public static readonly string Feature = $"{MobilePermission.Collection.Feature}.WorkOrder";

                public static class Operations
                {
                    /// <summary>
                    /// WorkOrder.Feature belongs to the enclosing class, so reading it here runs
                    /// that class's static initializer first; View becomes the prefix followed by
                    /// ".Collection.WorkOrder.View".
                    /// </summary>
                    public static readonly string View = $"{Application}.{WorkOrder.Feature}.View";
                    public static readonly string CreateCollection = $"{Application}.{WorkOrder.Feature}.CreateCollection";
                    public static readonly string CreateCollectionRequest = $"{Application}.{WorkOrder.Feature}.CreateCollectionRequest";
                    public static readonly string Email = $"{Application}.{WorkOrder.Feature}.Email";
                    /// <summary>
                    /// The Email edit permissions add a fourth segment under Email, so each one is
                    /// a separate string from Email itself.
                    /// </summary>
                    public static readonly string EmailEditRecipients = $"{Application}.{WorkOrder.Feature}.Email.EditRecipients";
                    public static readonly string EmailEditSubject = $"{Application}.{WorkOrder.Feature}.Email.EditSubject";
                    public static readonly string EmailEditComments = $"{Application}.{WorkOrder.Feature}.Email.EditComments";
                }
            }

            public static class Casings
            {
                /// <summary>
                /// This follows the same pattern as WorkOrder: Feature becomes
                /// "Collection.Casings".
                /// </summary>
                public static readonly string Feature = $"{MobilePermission.Collection.Feature}.Casings";

                public static class Operations
                {
                    public static readonly string View = $"{Application}.{Casings.Feature}.View";
                    public static readonly string Copy = $"{Application}.{Casings.Feature}.Copy";
                    /// <summary>
                    /// The Copy sub-permissions append a segment to Copy, giving strings that end
                    /// in "Casings.Copy.VehicleNumber" and similar.
                    /// </summary>
                    public static readonly string CopyVehicleNumber = $"{Application}.{Casings.Feature}.Copy.VehicleNumber";
                    public static readonly string CopyGrade = $"{Application}.{Casings.Feature}.Copy.Grade";
                    public static readonly string CopyMountedWheel = $"{Application}.{Casings.Feature}.Copy.MountedWheel";
                    public static readonly string CopyRequestedTread = $"{Application}.{Casings.Feature}.Copy.RequestedTread";
                    public static readonly string AttachPhoto = $"{Application}.{Casings.Feature}.AttachPhoto";
                    public static readonly string RemoveFromCollectionRequest = $"{Application}.{Casings.Feature}.RemoveFromCollectionRequest";
                }
            }
        }

        /// <summary>
        /// Delivery uses the simple form: one const feature segment and a single View operation.
        /// </summary>
        public static class Delivery
        {
            public const string Feature = "Delivery";

            public static class Operations
            {
                public static readonly string View = $"{Application}.{Feature}.View";
            }
        }

        public static class LoadTruck
        {
            public const string Feature = "LoadTruck";

            public static class Operations
            {
                public static readonly string View = $"{Application}.{Feature}.View";
            }

            public static class ProductReturn
            {
                /// <summary>
                /// Feature becomes "LoadTruck.ProductReturn".
                /// </summary>
                public static readonly string Feature = $"{MobilePermission.LoadTruck.Feature}.ProductReturn";

                public static class Operations
                {
                    /// <summary>
                    /// This is the only operation without an operation segment; its value is just
                    /// the prefix followed by ".LoadTruck.ProductReturn".
                    /// </summary>
                    public static readonly string ProductReturnMOB = $"{Application}.{LoadTruck.ProductReturn.Feature}";
                }
            }
        }

        public static class Receiving
        {
            public const string Feature = "Receiving";

            public static class Operations
            {
                /// <summary>
                /// The space in "{ Feature}" is inside the interpolation braces, so the value still
                /// ends in ".Receiving.View".
                /// </summary>
                public static readonly string View = $"{Application}.{ Feature}.View";
            }
        }

        public static class InventoryAudit
        {
            public const string Feature = "InventoryAudit";

            public static class Operations
            {
                /// <summary>
                /// InventoryAudit has its own View plus five sub-features, and each sub-feature has
                /// Contribute and Administer.
                /// </summary>
                public static readonly string View = $"{Application}.{Feature}.View";
            }

            public static class RawMaterials
            {
                /// <summary>
                /// The sub-feature name carries the parent name, so Contribute ends in
                /// ".InventoryAudit.RawMaterials.Contribute".
                /// </summary>
                public static readonly string Feature = $"{MobilePermission.InventoryAudit.Feature}.RawMaterials";

                public static class Operations
                {
                    public static readonly string Contribute = $"{Application}.{RawMaterials.Feature}.Contribute";
                    public static readonly string Administer = $"{Application}.{RawMaterials.Feature}.Administer";
                }
            }

            public static class Casings
            {
                /// <summary>
                /// This Casings sits under InventoryAudit and is a different class from
                /// Collection.Casings, so the two produce different strings.
                /// </summary>
                public static readonly string Feature = $"{MobilePermission.InventoryAudit.Feature}.Casings";

                public static class Operations
                {
                    public static readonly string Contribute = $"{Application}.{Casings.Feature}.Contribute";
                    public static readonly string Administer = $"{Application}.{Casings.Feature}.Administer";
                }
            }

            public static class CustomerCasings
            {
                public static readonly string Feature = $"{MobilePermission.InventoryAudit.Feature}.CustomerCasings";

                public static class Operations
                {
                    public static readonly string Contribute = $"{Application}.{CustomerCasings.Feature}.Contribute";
                    public static readonly string Administer = $"{Application}.{CustomerCasings.Feature}.Administer";
                }
            }

            public static class FinishedGoods
            {
                public static readonly string Feature = $"{MobilePermission.InventoryAudit.Feature}.FinishedGoods";

                public static class Operations
                {
                    public static readonly string Contribute = $"{Application}.{FinishedGoods.Feature}.Contribute";
                    public static readonly string Administer = $"{Application}.{FinishedGoods.Feature}.Administer";
                }
            }

            public static class CustomerFinishedGoods
            {
                public static readonly string Feature = $"{MobilePermission.InventoryAudit.Feature}.CustomerFinishedGoods";

                public static class Operations
                {
                    public static readonly string Contribute = $"{Application}.{CustomerFinishedGoods.Feature}.Contribute";
                    public static readonly string Administer = $"{Application}.{CustomerFinishedGoods.Feature}.Administer";
                }
            }
        }

        public static class PendingNRT
        {
            public const string Feature = "PendingNRT";

            public static class Operations
            {
                public static readonly string View = $"{Application}.{Feature}.View";
                /// <summary>
                /// RequireADJClaim also appears under Collection, and the feature segment keeps the
                /// two strings distinct.
                /// </summary>
                public static readonly string RequireADJClaim = $"{Application}.{Feature}.RequireADJClaim";
            }
        }

        public static class TireInquiry
        {
            public const string Feature = "TireInquiry";

            public static class Operations
            {
                public static readonly string View = $"{Application}.{Feature}.View";
            }
        }

        public static class MoveCasings
        {
            public const string Feature = "MoveCasings";

            public static class Operations
            {
                public static readonly string View = $"{Application}.{Feature}.View";
            }
        }

        public static class ServiceCheckpoint
        {
            public const string Feature = "ServiceCheckpoint";

            public static class Operations
            {
                public static readonly string View = $"{Application}.{Feature}.View";
            }
        }
    }
}
