/*
 * Holds the display state of one scanned barcode in a receiving list, along with its casing and
 * document. The generated observable properties also raise change notifications for the computed
 * visibility, row-height and text properties that depend on them, so bindings refresh when
 * IsProcessing, IsValid or Casing changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

public partial class ReceivingBarcodeListItemViewModel : BaseListItemViewModel
{
	/// <summary>
	/// Shown only for a valid item that is not processing; the error button below needs an invalid
	/// one, so they never show together.
	/// </summary>
	public bool IsOptionsButtonVisible => !IsProcessing && IsValid;
	public int OptionsButtonRowHeight => IsValid ? 6 : 2;

	public bool IsErrorButtonVisible => !IsProcessing && !IsValid;
	/// <summary>
	/// Plain property, so setting it raises no change notification.
	/// </summary>
	public string? ErrorDisplay { get; set; }

	public bool IsStatusMessageVisible => !IsValid;

	[ObservableProperty] private bool _isScanned;
	[ObservableProperty] private DateTime? _scannedAt;
	[ObservableProperty] private string _entryNumber;

	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(IsOptionsButtonVisible))]
	[NotifyPropertyChangedFor(nameof(IsErrorButtonVisible))]
	private bool _isProcessing;

	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(OptionsButtonRowHeight))]
	[NotifyPropertyChangedFor(nameof(IsStatusMessageVisible))]
	[NotifyPropertyChangedFor(nameof(IsOptionsButtonVisible))]
	[NotifyPropertyChangedFor(nameof(IsErrorButtonVisible))]
	private bool _isValid;

	[ObservableProperty] private bool _isTransfer;
	[ObservableProperty] private string _statusMessage;
	[ObservableProperty] private string _barcode;

	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(TireSizeBrandPattern))]
	[NotifyPropertyChangedFor(nameof(RetreadPatternWidth))]
	private ReceivingSessionCasing _casing;

	[ObservableProperty] private ReceivingSessionDocument _document;

	public string TireSizeBrandPattern
	{
		get
		{
			var names = new[]
			{
				Casing?.TireSizeName,
				Casing?.TireBrandName,
				Casing?.TirePatternName
			};

			// Blank or null names are skipped, so a size of "A" with a null brand and pattern "B"
			// gives "A B", and a null Casing gives an empty string.
			return string.Join(" ", names.Where(x => !string.IsNullOrWhiteSpace(x)));
		}
	}

	public string RetreadPatternWidth
	{
		get
		{
			var names = new[]
			{
				Casing?.RetreadPatternName,
				Casing?.RetreadWidthName
			};

			return string.Join(" ", names.Where(x => !string.IsNullOrWhiteSpace(x)));
		}
	}
}
