/*
 * Birthday target group: birthday in the week after the coming 7 days, [Birthday] read as a German date.
 */
class MarketingResearch_HasBirthdayNextWeekDE : MarketingResearch
{
    public MarketingResearch_HasBirthdayNextWeekDE()
    {
        returns_value = false;
        group = "Birthday";
        name = "Birthday Next Week";
        description = "Get users who have their birthday in 7 to 13 days (German date format).";
        code = "If(And(HasBirthdayInLessThanDays(CultureGetDate(de-DE;[Birthday]);14);Not(HasBirthdayInLessThanDays(CultureGetDate(de-DE;[Birthday]);7)));true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }
}
