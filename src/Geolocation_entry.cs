/*
 * Location of one recipient from the geolocation logs. A coordinate of 1000 means unknown, and an
 * empty Country, Region or City is not known either.
 */
class Geolocation_entry
{
    public string EmailAddress = "";
    public string Country = "";
    public string Region = "";
    public string City = "";
    public double Latitude = 1000;
    public double Longitude = 1000;
}
