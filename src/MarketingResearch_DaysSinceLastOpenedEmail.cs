/// <summary>
/// Defines a Tracking column per [Email_Address]: the floored span between the current date and
/// time and TimeOfLastOpenedEmail, followed by a "&gt; 60" condition.
/// </summary>
class MarketingResearch_DaysSinceLastOpenedEmail: MarketingResearch
{
    public MarketingResearch_DaysSinceLastOpenedEmail()
    {
        group = "Tracking";
        name = "Days Open";
        description = "Shows the number of days since last opened email.";
        code = "Floor(GetTimeSpan(Concat(DateNow(); ;TimeNow());TimeOfLastOpenedEmail([Email_Address])));> 60";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
