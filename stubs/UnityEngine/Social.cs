// Stand-in for the sign-in service behind UnityEngine.Social (Google Play Games here): nobody is ever signed in.
using System;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated => false;
        public string userName => "";
        public void Authenticate(Action<bool> callback) => callback(false);
    }

    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
        public static void ShowAchievementsUI() { }
    }
}
