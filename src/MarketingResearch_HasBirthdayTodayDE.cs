/*
 * Birthday target group: birthday today, [Birthday] read as a German date.
 */
class MarketingResearch_HasBirthdayTodayDE : MarketingResearch
{
    public MarketingResearch_HasBirthdayTodayDE()
    {
        // returns_value false keeps this entry among those selecttype offers when mode is not 0.
        returns_value = false;
        group = "Birthday";
        name = "Birthday Today";
        description = "Get users who have their birthday today (German date format).";
        // Rows whose birthday is not today reach DoNotAddToList; only de-DE differs from the US
        // entry's code.
        code = "If(HasBirthday(CultureGetDate(de-DE;[Birthday]));true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }
}
