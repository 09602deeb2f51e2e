/*
 * Constructing the object is the action: the constructor at once shows a two-second toast at the
 * bottom of the screen, white text on opaque near-black, since the three-argument FromArgb takes
 * red, green and blue with full alpha.
 */
using System;
using System.Drawing;
using Acr.UserDialogs;

namespace CartoonApp.CustomControls
{
    public class ShowSnackbar
    {
        public ShowSnackbar(string Message)
        {
            UserDialogs.Instance.Toast(new ToastConfig(Message)
            {
                BackgroundColor = Color.FromArgb(21, 21, 21),
                MessageTextColor = Color.White,
                Position = ToastPosition.Bottom,
                Duration = TimeSpan.FromSeconds(2)
            });
        }
    }
}
