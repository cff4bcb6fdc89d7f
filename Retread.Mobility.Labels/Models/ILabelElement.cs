namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// One printable element of a label: text, barcode or image.
    /// </summary>
    public interface ILabelElement
    {
    }
}
