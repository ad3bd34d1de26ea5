// Stand-in for the Google Play Games plug-in (not the plug-in): a sign-in and leaderboard service
// kept in memory. Authenticate signs the local user in; scores are kept only after that.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        readonly Dictionary<string, long> best = new Dictionary<string, long>();
        bool signedIn;

        public static PlayGamesPlatform Activate()
        {
            var platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public ILocalUser localUser => this;
        public string userName => "local player";
        public string id => "local";
        public bool underage => false;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!best.TryGetValue(board, out var kept) || score > kept))
                best[board] = score;
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboard:");
            foreach (var entry in best)
                Console.WriteLine($"  {entry.Key}: {entry.Value}");
        }
    }
}
