/*
 * Contract that stores string values under keys and reads them back.
 */
namespace CartoonApp.Interfaces
{
    public interface ISecureStorageService
    {
        void Store(string key, string value);
        string GetValue(string key);
    }
}
