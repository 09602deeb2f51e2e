/*
 * Contract through which shared code asks for the app to close.
 */
namespace CartoonApp.Interfaces
{
    public interface ICloseApp
    {
        void CloseApp();
    }
}
