/*
 * Gives the service checkpoint summary page a parameterless constructor that builds its controls
 * from the linked XAML file.
 */
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui.Controls.Xaml;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Views.ServiceCheckpoint;

[XamlFilePath(@"Views/ServiceCheckpoint/ServiceCheckpointSummaryView.xaml")]
public partial class ServiceCheckpointSummaryView : BaseContentPage
{
	public ServiceCheckpointSummaryView()
	{
		// Loads the XAML-defined controls, so named elements exist only after this call.
		InitializeComponent();
	}
}
