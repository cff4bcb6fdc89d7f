using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using System.Collections.Generic;
using System.Linq;

namespace Retread.Mobile.Mvvm.ViewModels.Collection
{
    /// <summary>
    /// Represents a list item with a Barcode that is a duplicate of a currently checked in casing.
    /// This view model also contains the pertinent info about those casings assigned that barcode to allow the user
    /// to find the duplicates in inventory.
    /// </summary>
    public partial class DuplicateBarcodeListItemViewModel : BaseListItemViewModel
    {
        /// <summary>
        /// <see langword="true"/> if the duplicate barcode has been reconciled by an Office Manager by assiging
        /// the casing a square barcode.  <see langword="false"/> otherwise.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(IsNotReconciled))]
        private bool _isReconciled;

        /// <summary>
        /// Gets a <see langword="bool"/> indicating <see langword="true"/> if the barcode assigned to this view model represents
        /// a casing that has NOT been reconciled by an Office Manager, <see langword="false"/> otherwise.
        /// </summary>
        public bool IsNotReconciled => !IsReconciled;

        /// <summary>
        /// ID of the casing assigned the <see cref="Barcode"/> used to create this instance.
        /// </summary>
        public long CasingId { get; set; }

        /// <summary>
        /// Barcode the casing <see cref="CasingId"/> is assigned.  This should be a duplicate barcode (i.e. another casing
        /// is currently checked into inventory has the same barcode assigned).
        /// </summary>
        [ObservableProperty]
        private string _barcode;

        /// <summary>
        /// Size of the tire represented by casing <see cref="CasingId"/>.
        /// </summary>
        public string TireSize { get; set; }

        /// <summary>
        /// Brand name of the tire represented by casing <see cref="CasingId"/>.
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// Pattern of the tire represented by casing <see cref="CasingId"/>.
        /// </summary>
        public string Pattern { get; set; }

        /// <summary>
        /// DOT age of the tire represented by casing <see cref="CasingId"/>.
        /// </summary>
        public string DotAge { get; set; }

        /// <summary>
        /// Name of the pattern requested by the work order for the casing <see cref="CasingId"/>.
        /// </summary>
        public string RequestedPattern { get; internal set; }

        /// <summary>
        /// Width of the tire's tread requested by the work order for the casing <see cref="CasingId"/>,
        /// represented in 32nds of an inch.
        /// </summary>
        public string RequestedWidth { get; internal set; }

        /// <summary>
        /// The tire info in the form of TireSize Brand Pattern (i.e. 12R24 Michelin XZY).
        /// </summary>
        public string TireSummary => $"{TireSize} {Brand} {Pattern}";

        /// <summary>
        /// The retread request info in the form of Patten Width (i.e. Ultra 6).
        /// </summary>
        public string RetreadSummary => RequestedPattern + " " + RequestedWidth;

        /// <summary>
        /// The Account text config for the instance of the running app.
        /// </summary>
        public string AccountText { get; set; }

        /// <summary>
        /// The Work Order text config for the instance of the running app.
        /// </summary>
        public string WorkOrderText { get; set; }

        /// <summary>
        /// The Plant text config for the instance of the running app.
        /// </summary>
        public string PlantText { get; set; }

        /// <summary>
        /// List of work order data for the work orders assigned the <see cref="Barcode"/>.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(DuplicateSummary))]
        private List<CasingBarcodeDuplicate> _duplicates;

        /// <summary>
        /// The <see cref="Duplicates"/> collection as human-readable text, one block per work order.
        /// </summary>
        public string DuplicateSummary =>
            string.Join
            (
                System.Environment.NewLine,
                Duplicates
                    ?.Select
                    (
                        (x) => $"{WorkOrderText}: {x.WorkOrderNumber}{( x.WorkOrderLine > 0 ? $"-{x.WorkOrderLine}" : string.Empty)}"
                            + $"\n{AccountText}: {x.AccountLocationName}{(string.IsNullOrWhiteSpace(x.AccountNumber) ? "" : " ("+ x.AccountNumber +")")}"
                            + $"\n{PlantText}: {x.RetreadShopName}"
                    )
                    ?? []
            );
    }
}
