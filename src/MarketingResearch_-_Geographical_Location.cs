/// <summary>
/// Defines four research entries in the "Geographical Location" group. Each constructor sets the
/// group, name, description and a script, then registers one column bound to the [Email_Address]
/// field. Country and City produce a value per user. GetCountry and GetCity set returns_value to
/// false and act as filters: their script compares the looked-up place with a value the user types
/// in through GUIString, and either yields "Located in ..." text or calls DoNotAddToList().
/// </summary>
class MarketingResearch_Country : MarketingResearch
{
    public MarketingResearch_Country()
    {
        this.group = "Geographical Location";
        this.name = "Country";
        this.description = "Shows in which countries your users are located.";
        // The script reads the email field through the column registered below, so the token here
        // must match codefieldname.
        this.code = "GetCountry([Email_Address])";

        var mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[Email_Address]";
        mrc.description =
            "email address";
        this.columns.Add(mrc);
    }
}

class MarketingResearch_GetCountry : MarketingResearch
{
    public MarketingResearch_GetCountry()
    {
        this.returns_value = false;

        this.group = "Geographical Location";
        this.name = "GetCountry";
        this.description = "Get users which are located a certain country.";
        // The first GUIString(Country;...) prompts the user and stores the answer under the
        // identifier Country. The later one-argument GUIString(Country) finds that stored value
        // and returns it without prompting again.
        this.code =
            "If(Equal(GetCountry([Email_Address]);GUIString(Country;Please enter a country.));Concat(Located in ;GUIString(Country));DoNotAddToList())";
        var mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[Email_Address]";
        mrc.description =
            "email address";
        this.columns.Add(mrc);
    }
}

class MarketingResearch_City : MarketingResearch
{
    public MarketingResearch_City()
    {
        this.group = "Geographical Location";
        this.name = "City";
        this.description = "Shows in which cities your users are located.";
        // Joins the city lookup with the country lookup for the same address, with the country
        // placed between the two literal pieces.
        this.code =
            "Concat(GetCity([Email_Address]);<<< (>>>;GetCountry([Email_Address]);<<<)>>>)";

        var mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[Email_Address]";
        mrc.description =
            "email address";
        this.columns.Add(mrc);
    }
}

class MarketingResearch_GetCity : MarketingResearch
{
    public MarketingResearch_GetCity()
    {
        this.returns_value = false;

        this.group = "Geographical Location";
        this.name = "GetCity";
        this.description = "Get users which are located a certain city.";
        this.code =
            "If(Equal(GetCity([Email_Address]);GUIString(City;Please enter a city name.));Concat(Located in ;GUIString(City));DoNotAddToList())";
        var mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[Email_Address]";
        mrc.description =
            "email address";
        this.columns.Add(mrc);
    }
}
