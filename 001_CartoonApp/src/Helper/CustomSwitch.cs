/*
 * Subclasses the Forms Switch without adding any member, so it behaves as Switch.
 */
using Xamarin.Forms;

namespace CartoonApp.Helper
{
    public class CustomSwitch : Switch
    {
    }
}
