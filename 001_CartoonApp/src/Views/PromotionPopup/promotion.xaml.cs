/*
 * Shows a popup with an optional promotional message and a check image that, when toggled, records
 * a don't-show flag and the message ID in StorageMethod; closing pops the popup.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CartoonApp.Views.Menu;
using CartoonApp.Helper;
using Rg.Plugins.Popup.Animations;
using CartoonApp.Resources;
using CartoonApp.Storage;

namespace CartoonApp.Views.PromotionPopup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class promotion : Rg.Plugins.Popup.Pages.PopupPage
    {
        SidemenuDetail objSideMenu;
        int Message_id;
        bool isUncheckImage = true;
        public promotion(string displaytext, int MessageID, SidemenuDetail obj)
        {
            InitializeComponent();

            // The second test alone covers null and empty; only non-blank text enlarges the
            // message row and fills the label, otherwise the layout keeps its XAML defaults.
            if (!string.IsNullOrEmpty(displaytext) && !string.IsNullOrWhiteSpace(displaytext))
            {
                rowMessage.Height = new GridLength(200);
                lblpromotionalMessage.Text = displaytext;
            }
            this.objSideMenu = obj;
            Message_id = MessageID;
        }

        void OnClose(object sender, EventArgs e)
        {
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }
        void actionCheckUncheck(object sender, EventArgs e)
        {
            var image = (Image)sender;
            // The flag starts true, so the first tap stores "true" and the ID as text (42 becomes
            // "42"); the next tap stores "false" and an empty ID.
            if (isUncheckImage)
            {
                isUncheckImage = false;
                imgCheck.Source = "ic_check";
                StorageMethod.isDontShow = "true";
                StorageMethod.MessageID = Message_id+"";
            }
            else
            {
                isUncheckImage = true;
                imgCheck.Source = "ic_uncheck";
                StorageMethod.isDontShow = "false";
                StorageMethod.MessageID = "";
            }
        }
    }

}
