// Stand-in for the Unity engine's Social API, the sign-in service: it signs this machine's user
// in and answers true.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
    }

    public class LocalUser
    {
        public bool authenticated;
        public string id;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            id = Environment.UserName;
            callback(true);
        }
    }
}
