/// <summary>
/// Records which features are unlocked as one character per feature in a string, where '0' means
/// off and any other character means on. The static features string holds the current flags.
/// has_feature reads them, set_feature rewrites one position, and has_feature_popup checks a flag
/// and, when it is off, shows a modal dialog that links to registration for REGISTERED or to the
/// upgrade page otherwise. The feature constants index the flag string and the parallel name and
/// help arrays.
/// </summary>
public class Features
{
    public static bool has_feature(
        int feature,
        string feature_str)
    {
        // An index past the end of the string, or a null string, throws here, and the catch turns
        // that into false, so a short string treats the missing features as locked.
        try
        {
            // Example: with "0100" and feature 1 the character is '1', so the result is true.
            if (feature_str[feature] == '0') return false;
            return true;
        }
        catch
        {
        }
        return false;
    }

    public static void set_feature(
        int feature,
        ref string feature_str,
        bool available)
    {
        if (feature_str == "")
        {
            feature_str = "00000000000000000000000000000000000000";
        }
        // Removing one character and inserting the new flag at the same index keeps the length
        // unchanged. An index past the end makes Remove throw, and this method does not catch it.
        feature_str = feature_str.Remove(
            feature,
            1);
        if (available)
        {
            feature_str = feature_str.Insert(
                feature,
                "1");
        }
        else
        {
            feature_str = feature_str.Insert(
                feature,
                "0");
        }
    }

    /// <summary>
    /// has_feature_popup indexes both this array and feature_help by feature number, so entries
    /// must stay in the same order as the constants below.
    /// </summary>
    private static string[] feature_names = new[]
    {
        "Linking to Foreign Domains",
        "Track Opened Emails",
        "Track Forwarded Emails",
        "Track Clicked Links",
        "Website Tracking",
        "Geolocation",
        "Dedicated IP Address",
        "Extended Databases",
        "Track Reading Time"
    };
    private static int[] feature_help = new[]
    {
        Help.REGISTRATION,
        Help.TRACKOPENEDEMAILS,
        Help.FORWARDEDEMAILS,
        Help.TRACKLINKEDLINKS,
        Help.WEBSITETRACKING,
        Help.GEOLOCATION,
        Help.DEDICATEDIP,
        Help.EXTENDEDDATABASES,
        Help.TRACKREADINGTIME
    };

    public static string features = "00000000000000000000000000000000000000";
    public const int REGISTERED = 0;
    public const int TRACK_OPENED_EMAILS = 1;
    public const int TRACK_FORWARDED_EMAILS = 2;
    public const int TRACK_CLICKED_LINKS = 3;
    public const int TRACK_WEBSITE_TRACKING = 4;
    public const int TRACK_GEOLOCATION = 5;
    public const int DEDICATED_IP_ADDRESS = 6;
    public const int EXTENDED_DATABASES = 7;
    public const int TRACK_READING_TIME = 8;

    public static bool
        has_feature(
        int feature)
    {
        return has_feature(
            feature,
            features);
    }

    public static bool has_feature_popup(int feature)
    {
        if (has_feature(feature))
        {
            return true;
        }
        else
        {
            MineVan.FeaturePopup upgrade_popup = null;
            if(feature == Features.REGISTERED)
            {
                upgrade_popup = new MineVan.FeaturePopup(
                    feature_names[feature],
                    feature_help[feature],
                    Global.registration_url(),
                    "Register Now");
            }
            else
            {
                upgrade_popup = new MineVan.FeaturePopup(
                    feature_names[feature],
                    feature_help[feature],
                    Global.upgrade_features_url(),
                    "Upgrade Now");
            }
            // ShowDialog blocks until the popup closes, and the method then returns false whatever
            // the user chose there.
            upgrade_popup.ShowDialog();
            return false;
        }
    }
}
