/*
 * Declares a static class that has no members.
 */
namespace CartoonApp.Utilities
{
    public static class Utility
    {
    }
}
