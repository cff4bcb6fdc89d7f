namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Detail sent when a casing belongs to another retread shop. WorkOrderNumber is a nullable
    /// string here, unlike the int used on Casing.
    /// </summary>
    public class CasingWrongRetreadShopDetail
    {
        public string RetreadShopName { get; set; }
        public string Location { get; set; }
        public string? WorkOrderNumber { get; set; }
    }
}
