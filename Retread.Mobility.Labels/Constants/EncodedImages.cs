namespace Retread.Mobility.Labels.Constants
{
    /// <summary>
    /// The images printed on labels, as hex bitmap data with the bytes of one row. These are blank
    /// placeholders of the images' size: the artwork is not part of this repository.
    /// </summary>
    public static class EncodedImages
    {
        /// <summary>Alpine marking, 64 x 64 dots (8 x 8 mm).</summary>
        public static readonly (string HexData, int BytesPerRow) Alpine = (new string('0', 2 * 8 * 64), 8);

        /// <summary>Company logo, 304 x 96 dots (38 x 12 mm).</summary>
        public static readonly (string HexData, int BytesPerRow) SelvolorLogo = (new string('0', 2 * 38 * 96), 38);
    }
}
