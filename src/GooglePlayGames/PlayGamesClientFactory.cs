/*
 * Chooses the Play Games client: a DummyClient inside the Unity editor, otherwise a NativeClient
 * built from the given configuration and a new AndroidClient.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;
    using GooglePlayGames.Native;

    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config)
        {
            if (UnityEngine.Application.isEditor)
            {
                Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }

            Logger.d("Creating Android IPlayGamesClient Client");
            // In this code, every non-editor run gets the Android-backed client.
            return new NativeClient(config, new AndroidClient());
        }
    }
}
