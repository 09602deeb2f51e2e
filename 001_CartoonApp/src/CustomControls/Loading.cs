/*
 * Shows or hides the shared Acr.UserDialogs loading indicator; true shows it with localized
 * loading text.
 */
using Acr.UserDialogs;
using CartoonApp.Resources;

namespace CartoonApp.CustomControls
{
	public class Loading
	{
		public Loading()
		{
		}

		public static void IsLoading(bool flag)
		{
			if (flag)
				UserDialogs.Instance.ShowLoading(AppResources.Text_Loading);
			else
				UserDialogs.Instance.HideLoading();
		}
	}
}
