/*
 * Birthday target group: birthday today, [Birthday] read as a US date.
 */
class MarketingResearch_HasBirthdayToday : MarketingResearch
{
    public MarketingResearch_HasBirthdayToday()
    {
        // With returns_value false, selecttype lists this entry in target-group mode as well as in
        // mode 0.
        returns_value = false;
        group = "Birthday";
        name = "Birthday Today";
        description = "Get users who have their birthday today (US date format).";
        code = "If(HasBirthday(CultureGetDate(en-US;[Birthday]));true;DoNotAddToList())";

        // codefieldname repeats the [Birthday] token exactly as it appears in code.
        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }
}
