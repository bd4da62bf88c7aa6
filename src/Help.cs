/*
 * The help articles the program links to: each constant is an article number on the help site
 * that Branding names, and get opens that article in the browser.
 */
class Help
{
    public const int CREATELIST = 1;
    public const int MANAGELISTS = 2;
    public const int REGISTRATION = 3;
    public const int TRACKOPENEDEMAILS = 4;
    public const int FORWARDEDEMAILS = 5;
    public const int TRACKLINKEDLINKS = 6;
    public const int WEBSITETRACKING = 7;
    public const int GEOLOCATION = 8;
    public const int DEDICATEDIP = 9;
    public const int EXTENDEDDATABASES = 10;
    public const int TRACKREADINGTIME = 11;

    public static void get(int topic)
    {
        Global.open_url(Branding.Help_Root + Branding.Help_Article + topic.ToString());
    }
}
