/*
 * Contract with two calls that hide or show the status bar.
 */
namespace CartoonApp.Interfaces
{
    public interface IStatusBar
    {
        void HideStatusBar();
        void ShowStatusBar();
    }
}
