/*
 * Contract that shows a message as a long or short alert.
 */
namespace CartoonApp.Interfaces
{
    public interface IToast
    {
        void LongAlert(string message);
        void ShortAlert(string message);
    }
}
