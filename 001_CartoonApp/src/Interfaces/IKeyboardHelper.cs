/*
 * Contract with two calls that hide or show the keyboard.
 */
namespace CartoonApp.Interfaces
{
    public interface IKeyboardHelper
    {
        void HideKeyboard();
        void ShowKeyboard();
    }
}
