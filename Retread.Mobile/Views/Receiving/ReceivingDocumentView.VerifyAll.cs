/*
 * Drives the receiving document page's reactions: it binds the page to its
 * ReceivingDocumentViewModel, keeps event-aggregator subscriptions so they are disposed when the
 * page disappears, restyles controls after the data template loads, and reacts to validation
 * results and confirmation answers from the view model. The search entry re-runs the view model's
 * filter for non-blank text. Each verify-all timer tick takes the first item whose Status matches
 * the verify-all filter, adds it to the matching collection in the list control's data source,
 * moves that tab to the resulting page and, after a delay on the main thread, marks it as the item
 * to verify. Running out of matching items, or any exception in the tick, calls
 * EndVerifyAllListItemTimer.
 */
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Config;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using Retread.Mobile.Mvvm.ViewModels.Receiving.Filters;
using Retread.Mobile.Threading;
using Retread.Mobile.Validation;
using Retread.Mobile.Views.Controls;

namespace Retread.Mobile.Views.Receiving;

public partial class ReceivingDocumentView : BaseContentPage
{
    /// <summary>
    /// The view model becomes the BindingContext, which the handlers below cast back to
    /// ReceivingDocumentViewModel; filterFactory is accepted but not read here.
    /// </summary>
    public ReceivingDocumentView(ReceivingDocumentViewModel viewModel, IBarcodeEntryFilterFactory? filterFactory = null)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    #region EventAggregator Management

    /// <summary>
    /// Holds every subscription made through SubscribeOnMainThread so that leaving the page
    /// releases them all in one pass.
    /// </summary>
    private readonly List<IDisposable> _subscriptionsToDispose = [];

    /// <summary>
    /// Subscriptions are disposed before the base handler runs, so callbacks stop firing once the
    /// page starts disappearing.
    /// </summary>
    protected override void InternalHandleDisappearing()
    {
        DisposeAllItems(_subscriptionsToDispose);
        base.InternalHandleDisappearing();
    }

    /// <summary>
    /// Routes through the shared EventAggregator and records the result; callers need not dispose
    /// the returned subscription themselves.
    /// </summary>
    private ISubscription SubscribeOnMainThread<T>(Action<T> callback)
    {
        var subscription = EventAggregator.Instance.SubscribeOnMainThread(callback);
        _subscriptionsToDispose.Add(subscription);
        return subscription;
    }

    #endregion

    protected override void InternalHandleLoadDataTemplate()
    {
        base.InternalHandleLoadDataTemplate();

        // The file name is built from the app culture's language, so each language needs its own
        // instructions markdown file.
        Instructions.Load($"Instructions/ReceivingDocumentInstructions.{App.AppCulture.Language}.md");

        // HACK: Add to code behind to preserve the style setters that were wiped out by the Style Priority setter.
        // HACK: Style has to be set in code behind too otherwise the BindableProperty setter will overwrite it.
        ApplySearchEntryStyle();
        ApplySearchValidationEntryStyle();
        ApplyToggleChecklistButtonStyle();
        ApplyToggleChecklistButtonLabelStyle();
        ApplyListHeaderLabelStyle();
        ApplyListItemViewStyle();
    }

    /// <summary>
    /// Only a failed validation changes the UI: the scan entry is flagged as in error, and a
    /// successful result leaves any existing error state as it is.
    /// </summary>
    protected override void InternalHandleViewModelHasValidated(ValidationResult result)
    {
        if (result.IsSuccessful)
        {
            return;
        }

        ScanBarcodeEntry.HasError = true;
    }

    /// <summary>
    /// Acts only on confirmation answers from a ReceivingDocumentViewModel in the FailedToSave
    /// state; every other request type, sender or state is ignored.
    /// </summary>
    protected override void ViewModelUserResponseReceived(BaseAsyncRelayCommandViewModel sender, UserResponse response)
    {
        switch (response.RequestType)
        {
            case UserRequestType.Confirmation:
                switch (sender)
                {
                    case ReceivingDocumentViewModel viewModel:
                        switch (viewModel.ViewState)
                        {
                            case ReceivingDocumentViewState.FailedToSave:
                                // Yes returns the page to awaiting a scan with a cleared, focused
                                // scan entry; any other answer leaves the page by popping it from
                                // the navigation stack without awaiting.
                                if (response.Response == UserResponseResult.Yes)
                                {
                                    viewModel.SetViewState(ReceivingDocumentViewState.AwaitingScan);
                                    ScanBarcodeEntry.ResetValidation();
                                    FocusScanEntry();
                                }
                                else
                                {
                                    Navigation.PopAsync().FireAndForgetSafeAsync();
                                }
                                break;
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// An async void event handler: the finally block keeps LogStart and LogEnd paired even if
    /// filtering throws.
    /// </summary>
    private async void SearchEntry_TextChanged(object? sender, TextChangedEventArgs e)
    {
        Logger.LogStart();
        try
        {
            if (BindingContext is not ReceivingDocumentViewModel viewModel)
            {
                return;
            }

            // Empty or whitespace-only text returns without filtering, so clearing the box does
            // not re-run FilterDisplayedItems.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                return;
            }

            await viewModel.FilterDisplayedItems();
        }
        finally
        {
            Logger.LogEnd();
        }
    }

    /// <summary>
    /// Each tick handles at most one item and returns early when there is no verify-all filter or
    /// no list control yet.
    /// </summary>
    private void VerifyAllListItemTimer_Tick(object? sender, EventArgs e)
    {
        // This event handler breaks out pulling data from multiple view models into sub-procedures.
        // Done for a number profiling reason - breaking them out means we can quickly see how
        // much time (relatively) is being spent pulling in the data and how much is being spent rendering it.

        if (_verifyAllFilter is null
            || ReceivingListItemCollectionView is null)
        {
            return;
        }

        Logger.LogStart();
        try
        {
            Scalability.Statistics.IncrementNumReceivingVerifyAllListItemTimerTick(_verifyAllFilter);

            // Copy the verifyAllFilter into a local variable, because multiple methods below
            // perform async stuff which can cycle through the rest of the task queue
            // which has the opportunity to reset (set to null) the the value of the
            // verifyAllFilter field in between usages.
            var filter = _verifyAllFilter;

            // Lazy query over viewModel.Items: Any and First below each enumerate it again.
            var items = GetViewModelsWithMatchingStatus(filter);
            if (!items.Any())
            {
                // No item with the filtered status is left, so the verify-all run stops here.
                EndVerifyAllListItemTimer();
                return;
            }

            var viewModel = items.First();

            // The returned page is the target collection's count after adding the item; for
            // example, with four items already in GoodItems the count becomes five and five is
            // passed as the page.
            var page = GetListItemPage(viewModel);

            ResetPageInCollectionView(page);

            // Uses the captured local filter, whereas the two helpers above switch on the
            // _verifyAllFilter field as it is at call time.
            SetItemToVerify(viewModel, filter);
        }
        catch (Exception exception)
        {
            // Exceptions from the helpers, including the null-control and unsupported-status ones,
            // land here and stop the run.
            Logger.LogException(exception);
            EndVerifyAllListItemTimer();
        }
        finally
        {
            Logger.LogEnd();
        }

        IEnumerable<ReceivingListItemViewModel> GetViewModelsWithMatchingStatus(Filters.ReceivingListItemStatus? filter)
        {
            var viewModel = (ReceivingDocumentViewModel)BindingContext;
            var items = viewModel.Items;
            // Items are compared by nullable equality, so a null filter matches only items whose
            // Status is null.
            var filteredItems = items.Where(x => x.Status == filter);
            return filteredItems;
        }

        int GetListItemPage(ReceivingListItemViewModel viewModel)
        {
            if (ReceivingListItemCollectionView is null)
            {
                throw new ValidationException($"{nameof(ReceivingListItemCollectionView)} is null");
            }

            // Adds the item to the data-source collection for the status, with null meaning the
            // unverified collection; any other value throws NotSupportedException.
            switch (_verifyAllFilter)
            {
                case Filters.ReceivingListItemStatus.Good:
                    ReceivingListItemCollectionView.DataSource.GoodItems.Add(viewModel);
                    break;
                case Filters.ReceivingListItemStatus.Error:
                    ReceivingListItemCollectionView.DataSource.ErrorItems.Add(viewModel);
                    break;
                case Filters.ReceivingListItemStatus.Duplicate:
                    ReceivingListItemCollectionView.DataSource.DuplicateItems.Add(viewModel);
                    break;
                case null:
                    ReceivingListItemCollectionView.DataSource.UnverifiedItems.Add(viewModel);
                    break;
                default:
                    throw new NotSupportedException($"'{_verifyAllFilter}' not supported");
            }

            // Returns the size of the same collection just added to, which serves as the page
            // number.
            switch (_verifyAllFilter)
            {
                case Filters.ReceivingListItemStatus.Good:
                    return ReceivingListItemCollectionView.DataSource.GoodItems.Count;
                case Filters.ReceivingListItemStatus.Error:
                    return ReceivingListItemCollectionView.DataSource.ErrorItems.Count;
                case Filters.ReceivingListItemStatus.Duplicate:
                    return ReceivingListItemCollectionView.DataSource.DuplicateItems.Count;
                case null:
                    return ReceivingListItemCollectionView.DataSource.UnverifiedItems.Count;
                default:
                    throw new NotSupportedException($"'{_verifyAllFilter}' not supported");
            }
        }

        // Moves the tab that matches the status to the given page; an unmatched status value does
        // nothing here.
        void ResetPageInCollectionView(in int page)
        {
            if (ReceivingListItemCollectionView is null)
            {
                throw new ValidationException($"{nameof(ReceivingListItemCollectionView)} is null");
            }

            switch (_verifyAllFilter)
            {
                case Filters.ReceivingListItemStatus.Good:
                    ReceivingListItemCollectionView.GoodTab.ResetToPage(page);
                    break;
                case Filters.ReceivingListItemStatus.Error:
                    ReceivingListItemCollectionView.ErrorTab.ResetToPage(page);
                    break;
                case Filters.ReceivingListItemStatus.Duplicate:
                    ReceivingListItemCollectionView.DuplicateTab.ResetToPage(page);
                    break;
                case null:
                    ReceivingListItemCollectionView.UnverifiedTab.ResetToPage(page);
                    break;
            }
        }

        void SetItemToVerify(ReceivingListItemViewModel viewModel, Filters.ReceivingListItemStatus? filter)
        {
            if (ReceivingListItemCollectionView is null)
            {
                throw new ValidationException($"{nameof(ReceivingListItemCollectionView)} is null");
            }

            // The returned task is discarded, so the tick ends before this work runs and
            // exceptions raised inside it do not reach the tick's catch block.
            _ = MainThreadUtil.RunOnMainThreadAsync(async () =>
            {
                // Delay gives time for the control to re-render to account for us possibly loading a different page in the control
                await Task.Delay(500);

                // Resets the item's checklist before it is handed to the tab as the item to
                // verify.
                SetAllChecklistItemsUnverified(viewModel);

                // Selects the tab by the captured filter, again mapping null to the unverified
                // tab.
                switch (filter)
                {
                    case Filters.ReceivingListItemStatus.Good:
                        ReceivingListItemCollectionView.GoodTab.SetItemToVerify(viewModel);
                        break;
                    case Filters.ReceivingListItemStatus.Error:
                        ReceivingListItemCollectionView.ErrorTab.SetItemToVerify(viewModel);
                        break;
                    case Filters.ReceivingListItemStatus.Duplicate:
                        ReceivingListItemCollectionView.DuplicateTab.SetItemToVerify(viewModel);
                        break;
                    case null:
                        ReceivingListItemCollectionView.UnverifiedTab.SetItemToVerify(viewModel);
                        break;
                }
            });
        }
    }
}
