/*
 * Empty message class that the main menu scene publishes once its kernel has loaded.
 */
namespace MatchThree
{
    public class AssetLoadedEvent : AssetLoadedEventBase
    {
    }
}
