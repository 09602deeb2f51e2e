/*
 * Contract with one call that shows a rating prompt.
 */
namespace CartoonApp.Interfaces
{
    public interface IRatingService
    {
        void ShowRatingPrompt();
    }
}
