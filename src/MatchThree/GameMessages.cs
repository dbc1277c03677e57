using UnityEngine;

namespace MatchThree
{
    // Messages published through the event aggregator, each with only the fields its callers use.

    /// <summary>Published when a game ends; Win tells which way.</summary>
    public class GameEndEvent
    {
        public bool Win { get; set; }
    }

    /// <summary>Escape pressed during play, handled by the game service.</summary>
    public class CustomEscapeEvent
    {
    }

    /// <summary>A short message for the player.</summary>
    public class ToastBroadcastEvent
    {
        public string Message { get; set; }
    }

    /// <summary>Asks MainMenuService to show the screen of the given view-model type.</summary>
    public class RequestMainMenuScreenCommand
    {
        public System.Type ScreenType { get; set; }
    }

    /// <summary>Asks MainMenuService to go back to the last screen.</summary>
    public class BackScreenCommand
    {
    }

    /// <summary>Asks the main-menu view to hide the current sub-screen before the next one shows.</summary>
    public class UnloadSubscreenCommand
    {
    }

    /// <summary>The current sub-screen is hidden; the next one may show.</summary>
    public class SubscreenUnloadCompletedEvent
    {
    }

    /// <summary>Which page a paged screen starts on.</summary>
    public class SetStartPageEvent
    {
        public int PageNumber { get; set; }
        public PageEnum Page { get; set; }
    }

    /// <summary>A line for the on-screen debug log.</summary>
    public class ScreenDebugLog
    {
        public ScreenDebugLog()
        {
        }

        public ScreenDebugLog(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }

    /// <summary>Asks the social service to share a caption, a message and a picture.</summary>
    public class UltilitiesShareRequest
    {
        public string Caption { get; set; }
        public string Message { get; set; }
        public Texture2D Texture { get; set; }
    }
}
