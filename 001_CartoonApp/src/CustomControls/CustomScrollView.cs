/*
 * A plain ScrollView subclass that adds no behavior of its own.
 */
using Xamarin.Forms;

namespace CartoonApp.CustomControls
{
	public class CustomScrollView : ScrollView
	{
		public CustomScrollView()
		{
		}
	}
}
