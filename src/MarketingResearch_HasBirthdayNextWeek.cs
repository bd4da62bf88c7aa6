/*
 * Birthday target group: birthday in the week after the coming 7 days, [Birthday] read as a US date.
 */
class MarketingResearch_HasBirthdayNextWeek : MarketingResearch
{
    public MarketingResearch_HasBirthdayNextWeek()
    {
        returns_value = false;
        group = "Birthday";
        name = "Birthday Next Week";
        description = "Get users who have their birthday in 7 to 13 days (US date format).";
        code = "If(And(HasBirthdayInLessThanDays(CultureGetDate(en-US;[Birthday]);14);Not(HasBirthdayInLessThanDays(CultureGetDate(en-US;[Birthday]);7)));true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }
}
