/*
 * Picks a FontAwesomeIcons glyph from a shop's ShopTypeId: FACTORY for
 * ShopTypeIds.ProductionFacility, STORE for ShopTypeIds.PoS.
 */
using System.Globalization;
using CommunityToolkit.Maui.Converters;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Converters;

public class RetreadShopToIconConverter : BaseConverterOneWay<RetreadShop?, string>
{
    public override string DefaultConvertReturnValue { get; set; } = null!;

    public override string? ConvertFrom(RetreadShop? value, CultureInfo? culture)
    {
        if (value is null)
        {
            // A null shop gives null. A shop with an unmatched type gives an empty string.
            return null;
        }

        // The first matching guard wins, and every other id falls to the empty string.
        return value.ShopTypeId switch
        {
            var shopType when shopType == ShopTypeIds.ProductionFacility => FontAwesomeIcons.FACTORY,
            var shopType when shopType == ShopTypeIds.PoS => FontAwesomeIcons.STORE,
            _ => string.Empty
        };
    }
}
