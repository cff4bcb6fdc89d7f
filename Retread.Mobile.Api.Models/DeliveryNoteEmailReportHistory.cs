/*
 * Records one delivery-note report sent by email: the note, the optional driver user, the
 * recipient address, the subject and body, the language code and the sending device.
 */
namespace Retread.Mobile.Api.Models
{
    public class DeliveryNoteEmailReportHistory : BaseApiModel
    {
        public long DeliveryNoteId { get; set; }
        public long? DriverUserId { get; set; }
        public string CustomerEmailAddress { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string LanguageCode { get; set; }
        public string DeviceInformation { get; set; }
    }
}
