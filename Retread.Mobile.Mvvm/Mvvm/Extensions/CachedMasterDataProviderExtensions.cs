using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Extensions;

public static class CachedMasterDataProviderExtensions
{
    /// <summary>
    /// The barcode and description of a raw material: a shop's tread (PCT brand, pattern and
    /// width) or a cushion gum.
    /// </summary>
    public static async Task<(string Barcode, string Description)> GetRawMaterialAsync(this ICachedMasterDataProvider cachedMasterData, long retreadShopId, long? pctBrandPatternWidthId, long? cushionGumId)
    {
        if (cushionGumId != null)
        {
            return (await cachedMasterData.GetCushionGumBarcodeByIdAsync(cushionGumId), await cachedMasterData.GetCushionGumNameByIdAsync(cushionGumId));
        }

        var (brandId, patternId, widthId) = await cachedMasterData.GetPCTBrandPatternWidthByIdAsync(retreadShopId, pctBrandPatternWidthId);
        return (await cachedMasterData.GetPCTBarcodeByIdAsync(retreadShopId, pctBrandPatternWidthId),
            $"{await cachedMasterData.GetRetreadBrandByIdAsync(brandId)} {await cachedMasterData.GetRetreadPatternByIdAsync(patternId)} {await cachedMasterData.GetPCTWidthByIdAsync(widthId)}");
    }
}
