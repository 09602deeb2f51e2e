/*
 * A Xamarin.Forms view that only carries an ad unit id; the AdUnitId property reads and writes the
 * bindable property, so bindings and code share one value, which is empty by default.
 */
using System;
using Xamarin.Forms;

namespace CartoonApp.CustomControls
{
    public class AdMobView : View
    {
        public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create(
            propertyName: "AdUnitId",
            returnType: typeof(String),
            declaringType: typeof(AdMobView),
            defaultValue: string.Empty);

        public string AdUnitId
        {
            get
            {
                return (string)GetValue(AdUnitIdProperty);
            }
            set
            {
                SetValue(AdUnitIdProperty, value);
            }
        }
    }
}
