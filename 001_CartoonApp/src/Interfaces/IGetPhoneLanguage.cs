/*
 * Contract that returns the phone's language as a string.
 */
namespace CartoonApp.Interfaces
{
	public interface IGetPhoneLanguage
	{
		string GetLanguage();
	}
}
