// Stand-in for the Unity engine's PlayerPrefs and Application, and for the analytics,
// achievement, leaderboard, sign-in and web services: each writes one line to standard output
// with what it was given instead of reaching a server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>Ints kept in a file of "key=value" lines that the host names.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                    values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
        }

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        /// <summary>Takes effect after the frame.</summary>
        public static void LoadLevel(string name) => Engine.level = name;
    }

    public static class Social
    {
        /// <summary>The best score reported to each leaderboard.</summary>
        internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Social.ReportProgress " + achievementID + " " + progress);
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("Social.ReportScore " + board + " " + score);
            boards[board] = Math.Max(score, boards.GetValueOrDefault(board, long.MinValue));
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboard");
            foreach (var board in boards)
                Console.WriteLine("  " + board.Key + " " + board.Value);
        }

        /// <summary>The one local player, whose sign-in always succeeds.</summary>
        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback) => callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Console.WriteLine("Analytics " + customEventName + ": " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
    }
}
