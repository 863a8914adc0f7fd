/*
 * Persists a token, a first-start flag and a generated id in Xamarin.Essentials preferences under
 * fixed keys.
 */
using System;
using Xamarin.Essentials;

namespace Xam.UI
{
    public static class XamSettings
    {
        private const string ProfilerKey = "profiler_key";
        private const string TokenKey = "token_key";
        private const string WithoutPreffixPhoneKey = "without_preffix_phone_key";
        private const string ReclamIDKey = "reclam_id_key";

        public static string Token
        {
            get
            {
                // Returns an empty string when no token is stored.
                return Xamarin.Essentials.Preferences.Get(TokenKey, "");
            }
            set
            {
                Xamarin.Essentials.Preferences.Set(TokenKey, value);
            }
        }
        private const string FirstStartKey = "first_start_key";

        public static bool FirstStart
        {
            get
            {
                // Defaults to true until false is stored.
                return Xamarin.Essentials.Preferences.Get(FirstStartKey, true);
            }
            set
            {
                Xamarin.Essentials.Preferences.Set(FirstStartKey, value);
            }
        }

        /// <summary>
        /// Read-only id created on first read: a missing or empty value is replaced by a new GUID
        /// string and saved. Later reads then return the same id until preferences are cleared.
        /// </summary>
        public static string ReclamId
        {
            get
            {
                var id = Xamarin.Essentials.Preferences.Get(ReclamIDKey, "");
                if(id == "")
                {
                    id = Guid.NewGuid().ToString();
                    Preferences.Set(ReclamIDKey, id);
                }
                return id;
            }
            
        }

    }
}
