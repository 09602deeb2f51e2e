/*
 * Static helpers that hand a message to whatever IToast implementation DependencyService resolves
 * on each call, for a short or a long display.
 */
using CartoonApp.Interfaces;
using Xamarin.Forms;

namespace CartoonApp.CustomControls
{
	public class CustomToast
	{
		public CustomToast()
		{
		}

		public static void ShortMessage(string message)
		{
			DependencyService.Get<IToast>().ShortAlert(message);
		}

		public static void LongMessage(string message)
		{
			DependencyService.Get<IToast>().LongAlert(message);
		}
	}
}
