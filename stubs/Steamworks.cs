// Stand-in for the Facepunch.Steamworks members that the scripts call. Steam itself is not rebuilt:
// the client runs in this process, the local user is the machine's user, and achievements are
// recorded here while the client is initialised.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamClient
    {
        internal static readonly HashSet<string> unlocked = new HashSet<string>();

        public static bool IsValid { get; private set; }

        public static string Name => Environment.UserName;

        public static void Init(uint appid, bool asyncCallbacks = true)
        {
            if (IsValid) throw new Exception("Calling SteamClient.Init but is already initialized");
            IsValid = true;
        }

        public static void RunCallbacks()
        {
        }

        public static void Shutdown()
        {
            IsValid = false;
        }
    }
}

namespace Steamworks.Data
{
    public struct Achievement
    {
        readonly string name;

        public Achievement(string name)
        {
            this.name = name;
        }

        public bool State => SteamClient.unlocked.Contains(name);

        public bool Trigger(bool apply = true)
        {
            if (!SteamClient.IsValid) return false;
            SteamClient.unlocked.Add(name);
            return true;
        }
    }
}
