/// <summary>
/// Report definition for users who opened an email on a mobile phone in the last 60 days.
/// IsMobilePhoneUser([Email_Address];60) keeps matching rows, and DoNotAddToList() drops the others
/// from the report.
/// </summary>
class MarketingResearch_IsMobilePhoneUser : MarketingResearch
{
    public MarketingResearch_IsMobilePhoneUser()
    {
        returns_value = false;
        group = "MobilePhone";
        name = "IsMobilePhoneUser";
        description = "Get users who have opened an email with a mobile phone in the last 60 days.";
        code = "If(IsMobilePhoneUser([Email_Address];60);true;DoNotAddToList())";

        MarketingResearchColumn mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[Email_Address]";
        mrc.description = "email address";
        columns.Add(mrc);
    }
}
