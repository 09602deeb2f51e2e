/*
 * Lets the user pick a day on a calendar and open a history page for it. Handle_DateClicked stores
 * the picked day and a validity flag, and actionShowHistory reads both to either navigate or show
 * a snackbar. Since both start as today and true, the action works before any day is tapped.
 */
using System;
using CartoonApp.Resources;
using Xamarin.Forms;
using XamForms.Controls;

namespace CartoonApp.Views.CalendarViewPage
{
    public partial class NewCalendarPage : ContentPage
    {
        DateTime objSelected;
        bool isDateSelected = true;
        public NewCalendarPage()
        {
            InitializeComponent();
            calendarObj.SelectedDate = DateTime.Now;
            objSelected = DateTime.Now;
            calendarObj.SelectedBorderColor = Color.Red;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            calendarObj.SelectedDate = DateTime.Now;
            calendarObj.SelectedBorderColor = Color.Red;
        }

        void Handle_DateClicked(object sender, XamForms.Controls.DateTimeEventArgs e)
        {
            try
            {
                Calendar calendarObj = (Calendar)sender;
                // The invariant culture parses the literal as month/day/year; an earlier or
                // missing date only clears the flag, so objSelected keeps the last accepted day.
                if (calendarObj.SelectedDate == null || calendarObj.SelectedDate.Value < Convert.ToDateTime("03/01/2019", System.Globalization.CultureInfo.InvariantCulture))
                {
                    isDateSelected = false;
                }
                else
                {
                    objSelected = calendarObj.SelectedDate.Value;
                    isDateSelected = true;
                }
            }
            catch (Exception)
            {
            }
        }

        void actionShowHistory(System.Object sender, System.EventArgs e)
        {
            if (isDateSelected == true)
            {
                // The push is not awaited, so the handler returns right away.
                Navigation.PushAsync(new Views.Menu.HistoryPage(objSelected));
            }
            else
            {
                new CustomControls.ShowSnackbar(AppResources.DateCondition);
            }

        }
    }
}
