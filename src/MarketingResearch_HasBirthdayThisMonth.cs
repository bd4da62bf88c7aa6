/*
 * Birthday target group: birthday in the current month, [Birthday] read as a US date.
 */
class MarketingResearch_HasBirthdayThisMonth : MarketingResearch
{
    public MarketingResearch_HasBirthdayThisMonth()
    {
        returns_value = false;
        group = "Birthday";
        name = "Birthday This Month";
        description = "Get users who have their birthday this month (US date format).";
        code = "If(HasBirthdayThisMonth(CultureGetDate(en-US;[Birthday]));true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }
}
