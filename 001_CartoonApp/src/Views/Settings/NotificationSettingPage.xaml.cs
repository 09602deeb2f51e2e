/*
 * Loads and saves a user's notification preference. On construction it fetches the settings
 * through GetApi and fills the switch and time picker from them; on submit it sends the switch
 * state and time back. Times travel to and from the server as UTC time-of-day strings and are
 * shown in the picker as device-local times. SelectedTime holds the pending UTC string and is
 * shared by loading, the picker's unfocus handler and the update call.
 */
using System;
using CartoonApp.APIs.APICalls;
using CartoonApp.CustomControls;
using CartoonApp.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System.Text.RegularExpressions;

namespace CartoonApp.Views.Settings
{
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationSettingPage : ContentPage
    {
        GetApi objgetApi;
        /// <summary>
        /// UTC time of day to send. It is set from the server value on load or by Handle_Unfocused,
        /// and is null until either happens.
        /// </summary>
        private string SelectedTime;
        string receive_notification, time;
        public NotificationSettingPage()
        {
            InitializeComponent();
            objgetApi = new GetApi();
            // Not awaited, so the page can appear before the switch and picker are filled in.
            getSettings();
        }
        public async void getSettings()
        {
            try
            {

                var objSettingDetail = await objgetApi.getSetting();
                // A false status only hides the loading indicator and shows no message.
                if (objSettingDetail.Response.status)
                {
                    if (objSettingDetail.Response.data != null)
                    {
                        var _objTagList = Newtonsoft.Json.JsonConvert.DeserializeObject<APIs.Models.get_settingDetail.settingData>(objSettingDetail.Response.data.ToString());
                        if (_objTagList != null)
                        {
                            if (_objTagList.receive_notification == "1")
                            {
                                objSwitch.IsToggled = true;
                                // Today's date at midnight, with Kind Unspecified. Adding the
                                // server's time of day gives a full DateTime that can be
                                // converted.
                                DateTime dateComponent = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy"), "dd/MM/yyyy", null);

                                DateTime date = dateComponent.Add(TimeSpan.Parse(_objTagList.notification_time.ToString()));
                                // ToLocalTime treats an Unspecified value as UTC, so a stored
                                // "04:00:00" shows as 09:30 on a UTC+5:30 device.
                                var SelectedDateTime = date.ToLocalTime();
                                var SelectedTimeString = SelectedDateTime.ToString("HH:mm:ss");

                                // The HH:mm:ss format yields three parts, read as hours, minutes
                                // and seconds for the picker.
                                var time_Hours = Regex.Split(SelectedTimeString, ":");
                                if (time_Hours != null && time_Hours.Length > 0)
                                {
                                    var hours = Convert.ToInt32(time_Hours[0]);
                                    var mins = Convert.ToInt32(time_Hours[1]);
                                    var secs = Convert.ToInt32(time_Hours[2]);
                                    var ts = new TimeSpan(hours, mins, secs);
                                    // Keeps the server's UTC value, so submitting without touching
                                    // the picker sends the same time back.
                                    SelectedTime = _objTagList.notification_time.ToString();
                                    this.notificationPicker.Time = ts;
                                }
                            }
                            else
                            {
                                objSwitch.IsToggled = false;
                            }
                        }
                    }
                    Loading.IsLoading(false);
                    var data = (Newtonsoft.Json.Linq.JObject)objSettingDetail.Response.data;
                }
                else
                {
                    Loading.IsLoading(false);
                }
            }
            catch (Exception ex)
            {
                Loading.IsLoading(false);
                new ShowSnackbar(ex.Message);
            }
        }
        public async void updateSettingDetail()
        {
            try
            {
                if (objSwitch.IsToggled)
                {
                    receive_notification = "1";
                    // When no time has been chosen yet, the time the picker currently shows is
                    // converted, so a time is always sent while notifications are on.
                    if (SelectedTime == null)
                        Handle_Unfocused(notificationPicker, null);
                    time = SelectedTime;
                }
                else
                {
                    // Turning notifications off sends an empty time.
                    receive_notification = "0";
                    time = "";
                }
                var objSettingDetail = await objgetApi.updateSetting(new APIs.Models.get_settingDetail.settingData { receive_notification = receive_notification, notification_time = time, user_id = App.objLoggedInUser.user_id, language = AppConstants.Language });
                if (objSettingDetail.Response.status)
                {
                    var data = (Newtonsoft.Json.Linq.JObject)objSettingDetail.Response.data;
                    Loading.IsLoading(false);
                    new ShowSnackbar(objSettingDetail.Response.message.ToString());
                }
                else
                {
                    new ShowSnackbar(objSettingDetail.Response.message.ToString());
                    Loading.IsLoading(false);
                }
            }
            catch (Exception ex)
            {
                Loading.IsLoading(false);
                new ShowSnackbar(ex.Message);
            }
        }
        /// <summary>
        /// Shows the loading indicator. updateSettingDetail hides it on success, on a failed status
        /// and on an exception.
        /// </summary>
        private void actionSubmitclick(object sender, EventArgs e)
        {
            Loading.IsLoading(true);
            updateSettingDetail();
        }

        /// <summary>
        /// The label and time picker are visible only while the switch is on.
        /// </summary>
        private void switchToggle(object sender, ToggledEventArgs e)
        {
            var senderSwitch = (Switch)sender;
            if (senderSwitch.IsToggled)
            {
                lblTitle.IsVisible = true;
                notificationPicker.IsVisible = true;
            }
            else
            {
                lblTitle.IsVisible = false;
                notificationPicker.IsVisible = false;
            }

        }

        /// <summary>
        /// Converts the picker's local time to a UTC time of day. For example, 00:30 on a UTC+2
        /// device becomes 22:30 on the previous day, and only "22:30:00" is kept.
        /// </summary>
        void Handle_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            DateTime dateComponent = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy"), "dd/MM/yyyy", null);

            DateTime date = dateComponent.Add(TimeSpan.Parse(notificationPicker.Time.ToString()));
            // The date has Kind Unspecified, which ConvertTimeToUtc accepts with the Local zone as
            // its source.
            DateTime DateUTC = TimeZoneInfo.ConvertTimeToUtc(date, TimeZoneInfo.Local);
            var SelectedTimeString = DateUTC.ToString("HH:mm:ss");
            var time_Hours = Regex.Split(SelectedTimeString, ":");
            if (time_Hours != null && time_Hours.Length > 0)
            {
                var hours = Convert.ToInt32(time_Hours[0]);
                var mins = Convert.ToInt32(time_Hours[1]);
                var secs = Convert.ToInt32(time_Hours[2]);
                var ts = new TimeSpan(hours, mins, secs);
                // A TimeSpan shorter than one day formats as hh:mm:ss, the same shape the loaded
                // value is parsed from.
                SelectedTime = ts.ToString();
            }
        }
    }
}
