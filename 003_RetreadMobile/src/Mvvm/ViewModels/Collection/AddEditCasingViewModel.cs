#nullable disable
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using System.Globalization;
using static Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

public partial class AddEditCasingViewModel : BaseValidatableViewModel<AddEditCasingViewModel>
{
    public async Task InitAsync(WorkOrderCasing? casing = null, string? incomingBarcode = null)
    {
        // Suggest a barcode only for a new casing with no incoming barcode. Otherwise the casing's
        // barcode wins over the incoming one.
        if (_autoIncrementBarcode && casing is null && string.IsNullOrWhiteSpace(incomingBarcode))
        {
            //if we want to use auto incrementing barcodes, and we don't have an incoming barcode or value being edited
            //then we should use any last values to update the barcode to be saved
            var previousBcs = await _workOrderService.GetLocalCasingsAsync(_workOrder.Id);
            // Barcodes that do not parse as a long count as 0, and the saved length is kept so
            // leading zeros survive. For example, "000123" is the highest, so the next is
            // "000124".
            var lastBc = previousBcs.Select(x => new
            {
                Value = long.TryParse(x.Barcode, out var v) ? v : 0,
                x.Barcode.Length
            })
                .OrderByDescending(x => x.Value)
                .FirstOrDefault();

            // If nothing is saved, or no barcode is numeric and above 0, no barcode is suggested.
            Barcode = lastBc is null || lastBc.Value == 0
                ? null
                : $"{lastBc.Value + 1}".PadLeft(lastBc.Length, '0');
        }
        else
        {
            Barcode = casing?.Barcode ?? incomingBarcode;
            
            // A claim is looked up only for this item code. The edit-claim button is only ever set
            // here, never cleared.
            if (casing?.ItemCodeId == -5950305210753552138L)
            {
                _claim = await _masterDataService.GetClaimByCasingIdAsync(casing.Id);

                if (_claim is not null)
                {
                    ShowEditClaimButton = true;
                }
            }
        }

        Rfid = casing?.RFID;
        await PopulateAccount(casing);
        PopulateTimesRetreaded(casing);
        SelectedItemCode = _itemCodes.FirstOrDefault(x => x.Id == casing?.ItemCodeId);
        UseAsIs = casing?.RepairDesignationId == RepairDesignationIds.UseAsIs;
        SelectedTireSize = casing is null
            ? null
            : (await _masterDataService.GetTireSizeByIdAsync(casing.TireSizeId));
        SelectedTireBrand = casing is null
            ? null
            : (await _masterDataService.GetTireBrandByIdAsync(casing.TireBrandId));
        SelectedTireSeries = casing is null
            ? null
            : (await _masterDataService.GetTireSeriesByIdAsync(casing.TirePatternId));
        SelectedTread = casing is null
            ? null
            : (await _masterDataService.GetPCTPatternByIdAsync(casing.RequestedPCTPatternId));
        SelectedWheelType = _wheelTypes.FirstOrDefault(x => x.Id == casing?.WheelTypeId);
        IsRegrooved = casing?.IsRegrooved ?? false;
        // Invariant culture keeps "." as the separator whatever the device locale.
        MinRtd = casing?.MinimumRetreadDepth?.ToString("G29", CultureInfo.InvariantCulture);
        SelectedRetreadBrand = casing is null
            ? null
            : (await _masterDataService.GetRetreadBrandByIdAsync(casing.RetreadBrandId));
        SelectedRetreadPattern = casing is null
            ? null
            : (await _masterDataService.GetRetreadPatternByIdAsync(casing.RetreadPatternId));

        if (casing?.DotWeek is not null && casing?.DotYearId is not null)
        {
            // DOT years are fetched at most once and reused for the last-retread date below.
            _dotYears ??= await _masterDataService.GetDOTYearsAsync();
            // The week is padded to two digits, so week 7 gives "07" followed by the year's
            // display text. If the year id is not found, only the week remains.
            DotAge = $"{casing.DotWeek:00}{_dotYears.FirstOrDefault(x => x.Id == casing.DotYearId)?.DisplayDOTYear}";
        }
        else
        {
            DotAge = null;
        }

        CasingValue = casing is null
            ? null
            : $"{casing.CasingValue}";
        SerialNumber = casing?.TireSerialNumber;
        VehicleNumber = casing?.VehicleNumber;
        AcceptRejectSelection = casing?.IsRejected ?? false
            ? _rejectOption
            : _acceptOption;
        TireTag = casing?.TireTag;
        SelectedRemovalReason = casing is null
            ? null
            : (await _masterDataService.GetDamageByIdAsync(casing.RemovalReasonId, true));
        SelectedCasingGrade = casing is null
            ? null
            : (await _masterDataService.GetCasingGradeByNameAsync(casing.Grade));
        SelectedRejectReason = casing is null
            ? null
            : (await _masterDataService.GetDamageByIdAsync(casing.RejectCauseId, true));

        if (casing?.LastRetreadedWeekNumber is not null && casing?.LastRetreadedDOTYearId is not null)
        {
            _dotYears ??= await _masterDataService.GetDOTYearsAsync();
            LastDotAge = $"{casing.LastRetreadedWeekNumber:00}{_dotYears.FirstOrDefault(x => x.Id == casing.LastRetreadedDOTYearId)?.DisplayDOTYear}";
        }
        else
        {
            LastDotAge = null;
        }

        SelectedDealerDot = casing is null
            ? null
            : (await _masterDataService.GetDealerDOTByIdAsync(casing.LastDealerDOTId));
        Comments = casing?.Comments;
        
        // A photo URL takes priority over stored bytes. It must be an absolute URI, or Uri throws.
        if (!string.IsNullOrWhiteSpace(casing?.PhotoURL))
        {
            Photo = ImageSource.FromUri(new Uri(casing.PhotoURL));
        }
        else
        {
            var photoBytes = casing?.PhotoBytes;

            // Null or empty bytes give no photo. The factory makes a fresh stream each time the
            // image is loaded.
            Photo = (photoBytes?.Length ?? 0) == 0 
                ? null
#pragma warning disable CA2000
                : ImageSource.FromStream(() => new MemoryStream(photoBytes));
#pragma warning restore CA2000
        }
    }
}
