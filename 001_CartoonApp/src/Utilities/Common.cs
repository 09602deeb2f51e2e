/*
 * Asks the platform's registered IInternetConnectivity on each call. If none is registered, Get
 * yields null and the call throws.
 */
using CartoonApp.Interfaces;
using Xamarin.Forms;

namespace CartoonApp.Utilities
{
    public class Common
    {
        public static bool IsInternetConnected()
        {
            return DependencyService.Get<IInternetConnectivity>().IsInternetConnected();
        }
    }
}
