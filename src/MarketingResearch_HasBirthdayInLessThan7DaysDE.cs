/*
 * Birthday target group: birthday within the next 7 days, [Birthday] read as a German date.
 */
class MarketingResearch_HasBirthdayInLessThan7DaysDE : MarketingResearch
{
    public MarketingResearch_HasBirthdayInLessThan7DaysDE()
    {
        returns_value = false;
        group = "Birthday";
        name = "Birthday In Less Than 7 Days";
        description = "Get users who have their birthday in less than 7 days (German date format).";
        code = "If(HasBirthdayInLessThanDays(CultureGetDate(de-DE;[Birthday]);7);true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }
}
