/*
 * Contract reporting a device id and an integer width and height.
 */
namespace CartoonApp.Interfaces
{
    public interface IDeviceInfo
    {
        string GetDeviceId();
        int GetWidth();
        int GetHeight();
    }
}
