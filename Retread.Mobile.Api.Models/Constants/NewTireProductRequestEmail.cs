/*
 * Text constants for the email; Subject repeats System's text as a separate literal, so changing
 * System leaves Subject unchanged.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public static class NewTireProductRequestEmail
    {       
        public const string Addressee = "ToolBox - Support team";
        public const string System = "BASys";
        public const string Subject = "BASys - New Tire Product Request";
    }
}
