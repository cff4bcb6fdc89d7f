namespace Retread.Mobile.Api.Models;

/// <summary>
/// A claim's type of failure: Id is a ClaimDamageCauseCategory value, Name its (translated) text.
/// With the API models, as the master-data repository sees only those.
/// </summary>
public class DamageCategory
{
    public int Id { get; set; }

    public string Name { get; set; } = string.Empty;

    public override string ToString() => Name;
}
