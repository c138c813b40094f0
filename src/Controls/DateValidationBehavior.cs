/*
 * Once attached to an Entry, it re-checks the text on each TextChanged and sets IsValid to the
 * result, including false for bad text, so it always matches the latest text; only a valid date
 * reaches DatePickerCtl.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace AgeCalc.Controls
{
    // Checks that the entry holds a date in DD/MM/YYYY, and sets a valid one into DatePickerCtl.
    public class DateValidationBehavior : Behavior<Entry>
    {
        public DatePicker? DatePickerCtl { get; set; }
        public bool IsValid { get; private set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        private void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            // The parse is exact with the invariant culture, so 05/03/2020 passes but 5/3/2020
            // fails, and null, empty or impossible dates such as 31/02/2021 give false.
            IsValid = DateTime.TryParseExact(e.NewTextValue, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date);
            if (IsValid && DatePickerCtl != null)
            {
                DatePickerCtl.Date = date;
            }
        }
    }
}
