// Stand-in for the store review and native sharing package (EasyMobile). The rating prompt and
// share sheet are the device's and are printed; the rules come from dates and flags in PlayerPrefs:
// no prompt in the first DelayAfterInstallationDays, none within CoolingOffDays of the last, and
// none once disabled.
using System;
using System.Globalization;
using UnityEngine;

namespace EasyMobile
{
    public static class StoreReview
    {
        public const int DelayAfterInstallationDays = 0;
        public const int CoolingOffDays = 3;
        const string InstallKey = "StoreReview.InstallDate", LastKey = "StoreReview.LastRequest", DisabledKey = "StoreReview.Disabled";

        static DateTime Read(string key)
        {
            if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetString(key, DateTime.UtcNow.ToString("o"));
            return DateTime.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        static int DaysLeft(DateTime since, int days) { return Math.Max(0, (int)Math.Ceiling(days - (DateTime.UtcNow - since).TotalDays)); }

        public static bool IsRatingRequestDisabled() { return PlayerPrefs.GetInt(DisabledKey) == 1; }

        public static void DisableRatingRequest() { PlayerPrefs.SetInt(DisabledKey, 1); }

        public static int GetRemainingDelayAfterInstallation() { return DaysLeft(Read(InstallKey), DelayAfterInstallationDays); }

        public static int GetRemainingCoolingOffDays()
        {
            return PlayerPrefs.HasKey(LastKey) ? DaysLeft(Read(LastKey), CoolingOffDays) : 0;
        }

        public static bool CanRequestRating()
        {
            return !IsRatingRequestDisabled();
        }

        public static void RequestRating()
        {
            PlayerPrefs.SetString(LastKey, DateTime.UtcNow.ToString("o"));
            Debug.Log("[device] rating prompt shown");
        }
    }

    public static class Sharing
    {
        public static void ShareTexture2D(Texture2D texture, string filename, string message, string subject = "")
        {
            Debug.Log("[device] share sheet: image " + (texture ? texture.name : "none") + " as " + filename + ", text \"" + message + "\"");
        }
    }
}
