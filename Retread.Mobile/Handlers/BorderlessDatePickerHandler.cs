/*
 * Android date picker handler that removes vertical padding and sends dialog results to the
 * nearest enclosing DateFormField. When the native dialog is created, its show, set and cancel
 * events are wired. On show, the handler records the field's current SelectedDate. On set or
 * cancel, it writes the chosen date, or that recorded one, back to the field. The dialog and the
 * recorded date are per-handler state, cleared along with the subscriptions in DisconnectHandler.
 */
using System;
using Android.App;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Retread.Mobile.Controls;

namespace Retread.Mobile.Handlers;

public class BorderlessDatePickerHandler : DatePickerHandler
{
    private DatePickerDialog? _dialog;
    /// <summary>
    /// Date captured when the dialog opens and restored on cancel. It stays null when the field had
    /// no date.
    /// </summary>
    private DateTime? _currentDateTime;

    public BorderlessDatePickerHandler()
    {
    }

    public BorderlessDatePickerHandler(IPropertyMapper mapper) : base(mapper)
    {
    }

    protected override MauiDatePicker CreatePlatformView()
    {
        var datePicker = base.CreatePlatformView();
        // Only top and bottom padding are zeroed; left and right keep the platform values.
        datePicker.SetPadding(datePicker.PaddingLeft, 0, datePicker.PaddingRight, 0);
        return datePicker;
    }

    protected override DatePickerDialog CreateDatePickerDialog(int year, int month, int day)
    {
        var dialog = base.CreateDatePickerDialog(year, month, day);

        dialog.ShowEvent += Dialog_ShowEvent;
        dialog.DateSet += Dialog_DateSet;
        dialog.CancelEvent += Dialog_CancelEvent;

        // Kept so OnShowPicker can preset the dialog's date and DisconnectHandler can detach the
        // events.
        _dialog = dialog;

        return dialog;
    }

    private void Dialog_CancelEvent(object? sender, EventArgs e)
    {
        // Cancel writes back the date captured at show time, so a field that had no date stays
        // null.
        OnHidePicker(_currentDateTime);
    }

    private void Dialog_DateSet(object? sender, DatePickerDialog.DateSetEventArgs e)
    {
        OnHidePicker(e.Date);
    }

    private void Dialog_ShowEvent(object? sender, EventArgs e)
    {
        OnShowPicker();
    }

    private void OnShowPicker()
    {
        // Walks up the visual tree and stops at the first DateFormField ancestor.
        var parent = VirtualView.Parent;
        while (parent is not null)
        {
            if (parent is DateFormField dateFormField)
            {
                _currentDateTime = dateFormField.SelectedDate;
                // With no stored date, the dialog is moved to today while _currentDateTime stays
                // null, so cancel still leaves the field empty. UpdateDate takes a zero-based
                // month, so 15 March is passed as month 2.
                if (!_currentDateTime.HasValue)
                {
                    // We shouldn't let the dialog set a default date because that would cause our validation to not run on inits, etc.
                    _dialog!.UpdateDate(DateTime.Now.Date.Year, DateTime.Now.Date.Month - 1, DateTime.Now.Date.Day);
                    _dialog.DatePicker!.DateTime = DateTime.Now.Date;
                }
                return;
            }

            parent = parent.Parent;
        }

        // With no DateFormField ancestor, the picker's own Date is recorded, but OnHidePicker then
        // finds no field to update.
        _currentDateTime = VirtualView.Date;
    }

    private void OnHidePicker(DateTime? newDate)
    {
        // Same upward walk as OnShowPicker. With no DateFormField ancestor, the new date is not
        // written anywhere here.
        var parent = VirtualView.Parent;
        while (parent is not null)
        {
            if (parent is DateFormField dateFormField)
            {
                dateFormField.SelectedDate = newDate;
                break;
            }

            parent = parent.Parent;
        }
    }

    protected override void DisconnectHandler(MauiDatePicker platformView)
    {
        // Cleared so a reused handler does not restore a date from an earlier view.
        _currentDateTime = null;
        
        if (_dialog is not null)
        {
            // Only the dialog stored last is unsubscribed, before the base disconnect runs.
            _dialog.ShowEvent -= Dialog_ShowEvent;
            _dialog.DateSet -= Dialog_DateSet;
            _dialog.CancelEvent -= Dialog_CancelEvent;
            _dialog = null;
        }

        base.DisconnectHandler(platformView);
    }
}
