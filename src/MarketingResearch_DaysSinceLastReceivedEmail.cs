/*
 * Tracking report: days since each address last received an e-mail, "> 60" when none in 60 days.
 */
class MarketingResearch_DaysSinceLastReceivedEmail : MarketingResearch
{
    public MarketingResearch_DaysSinceLastReceivedEmail()
    {
        group = "Tracking";
        name = "Days Received";
        description = "Shows the number of days since last received email.";
        code = "Floor(GetTimeSpan(Concat(DateNow(); ;TimeNow());TimeOfLastReceivedEmail([Email_Address];60)));> 60";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
