// Stand-in for the XamForms.Controls.Calendar package: a calendar view whose days the host taps.
using System;
using Xamarin.Forms;

namespace XamForms.Controls
{
    public class DateTimeEventArgs : EventArgs
    {
        public DateTime DateTime { get; set; }
    }

    /// <summary>
    /// Unlike the real control, which builds a month grid of day buttons, this view has no content.
    /// Its properties only hold values, and a day is picked by calling ClickDate, which drops the
    /// time part.
    /// </summary>
    public class Calendar : ContentView
    {
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(Calendar), null, BindingMode.TwoWay);
        public static readonly BindableProperty StartDayProperty = BindableProperty.Create(nameof(StartDay), typeof(DayOfWeek), typeof(Calendar), DayOfWeek.Sunday);
        public static readonly BindableProperty SelectedBorderWidthProperty = BindableProperty.Create(nameof(SelectedBorderWidth), typeof(int), typeof(Calendar), 3);
        public static readonly BindableProperty SelectedBorderColorProperty = BindableProperty.Create(nameof(SelectedBorderColor), typeof(Color), typeof(Calendar), Color.Default);
        public static readonly BindableProperty DisabledBorderColorProperty = BindableProperty.Create(nameof(DisabledBorderColor), typeof(Color), typeof(Calendar), Color.Default);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Calendar), Color.Default);
        public static readonly BindableProperty TitleLeftArrowTextColorProperty = BindableProperty.Create(nameof(TitleLeftArrowTextColor), typeof(Color), typeof(Calendar), Color.Default);
        public static readonly BindableProperty TitleRightArrowTextColorProperty = BindableProperty.Create(nameof(TitleRightArrowTextColor), typeof(Color), typeof(Calendar), Color.Default);

        public DateTime? SelectedDate { get => (DateTime?)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
        public DayOfWeek StartDay { get => (DayOfWeek)GetValue(StartDayProperty); set => SetValue(StartDayProperty, value); }
        public int SelectedBorderWidth { get => (int)GetValue(SelectedBorderWidthProperty); set => SetValue(SelectedBorderWidthProperty, value); }
        public Color SelectedBorderColor { get => (Color)GetValue(SelectedBorderColorProperty); set => SetValue(SelectedBorderColorProperty, value); }
        public Color DisabledBorderColor { get => (Color)GetValue(DisabledBorderColorProperty); set => SetValue(DisabledBorderColorProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public Color TitleLeftArrowTextColor { get => (Color)GetValue(TitleLeftArrowTextColorProperty); set => SetValue(TitleLeftArrowTextColorProperty, value); }
        public Color TitleRightArrowTextColor { get => (Color)GetValue(TitleRightArrowTextColorProperty); set => SetValue(TitleRightArrowTextColorProperty, value); }

        public event EventHandler<DateTimeEventArgs> DateClicked;

        /// <summary>What a tap on a day button does: the day becomes the selected date and DateClicked is raised.</summary>
        public void ClickDate(DateTime date)
        {
            SelectedDate = date.Date;
            DateClicked?.Invoke(this, new DateTimeEventArgs { DateTime = date.Date });
        }
    }
}
