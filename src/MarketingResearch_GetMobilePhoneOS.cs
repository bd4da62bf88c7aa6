/*
 * Mobile phone report: the operating system each address opened e-mails with in the last 60 days.
 */
class MarketingResearch_GetMobilePhoneOS : MarketingResearch
{
    public MarketingResearch_GetMobilePhoneOS()
    {
        group = "MobilePhone";
        name = "MobilePhoneOS";
        description = "Shows the operating systems of the mobile phones your users have opened an email with in the last 60 days.";
        code = "GetMobilePhoneOS([Email_Address];60)";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
