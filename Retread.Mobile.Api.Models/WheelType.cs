namespace Retread.Mobile.Api.Models;

/// <summary>
/// Represents the wheel type entity.
/// </summary>
public class WheelType : BaseActiveApiModel
{
    /// <summary>
    /// Gets or sets the name of the wheel type.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Wheel type identifier kept as a string next to Name; it is not a numeric key.
    /// </summary>
    public string ResourceId { get; set; }
}
