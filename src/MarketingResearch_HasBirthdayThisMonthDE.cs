/*
 * Birthday target group: birthday in the current month, [Birthday] read as a German date.
 */
class MarketingResearch_HasBirthdayThisMonthDE : MarketingResearch
{
    public MarketingResearch_HasBirthdayThisMonthDE()
    {
        returns_value = false;
        group = "Birthday";
        name = "Birthday This Month";
        description = "Get users who have their birthday this month (German date format).";
        code = "If(HasBirthdayThisMonth(CultureGetDate(de-DE;[Birthday]));true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }
}
