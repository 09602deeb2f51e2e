/*
 * Contract answering with a bool whether internet is connected.
 */
namespace CartoonApp.Interfaces
{
    public interface IInternetConnectivity
    {
        bool IsInternetConnected();
    }
}
