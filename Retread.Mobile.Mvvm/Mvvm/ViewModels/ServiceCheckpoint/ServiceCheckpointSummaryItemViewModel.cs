/*
 * Holds one service-checkpoint summary row as bindable data; the toolkit generator turns each
 * annotated field into a public property that raises change notifications.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

public partial class ServiceCheckpointSummaryItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private int _id;

	[ObservableProperty]
	private string _serviceName;

	[ObservableProperty]
	private int? _lineNumber;

	[ObservableProperty]
	private int _quantity;
}
