/*
 * Splits the casings of an uploaded receiving session into succeeded and failed lists, both
 * starting empty.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models.Responses
{
    public class UploadReceivingSessionResult
    {
        public List<ReceivingSessionCasing> Succeeded { get; set; } = [];

        public List<ReceivingSessionCasing> Failed { get; set; } = [];

    }
}
