#pragma warning disable
namespace __XamlGeneratedCode__ {
    
    
    public partial class __Type2D57F188484472F9 : global::Microsoft.Maui.Controls.ResourceDictionary {
        
        /// <summary>
        /// Both bindings resolve against the target's BindingContext, which must be the entry's
        /// view model.
        /// </summary>
        private static void BindShowItemOptions(
            global::Microsoft.Maui.Controls.BindableObject target,
            global::Microsoft.Maui.Controls.BindableProperty commandProperty,
            global::Microsoft.Maui.Controls.BindableProperty commandParameterProperty) {
            target.SetBinding(commandProperty, new global::Microsoft.Maui.Controls.Binding(
                nameof(Retread.Mobile.Mvvm.ViewModels.DocumentSummary.RetreaderToRetreaderCasingListItemViewModel.ShowItemOptionsCommand)));
            // Path "." binds the parameter to the target's whole BindingContext, so the command
            // receives the list entry itself rather than one of its properties.
            target.SetBinding(commandParameterProperty, new global::Microsoft.Maui.Controls.Binding("."));
        }
    }
}
