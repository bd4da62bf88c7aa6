    /// <summary>
    /// Defines a tracking report whose code expression floors the time span between the current
    /// date and time and each recipient's last visit, keyed by the [Email_Address] column.
    /// </summary>
    internal class MarketingResearch_DaysSinceLastVisit : MarketingResearch
    {
        public MarketingResearch_DaysSinceLastVisit()
        {
            group = "Tracking";
            name = "Days Visit";
            description = "Shows the number of days since last visit.";
            code = "Floor(GetTimeSpan(Concat(DateNow(); ;TimeNow());TimeOfLastVisitRoot([Email_Address];http://)));> 60";

            MarketingResearchColumn column = new MarketingResearchColumn();
            column.codefieldname = "[Email_Address]";
            column.description = "email address";
            this.columns.Add(column);
        }
    }
