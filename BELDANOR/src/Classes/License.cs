/*
 * Plain record of one license booking. It has no constructor, so its strings start null, Booked
 * starts false and Id starts 0. The validity, booking dates and day count are kept as unparsed
 * strings.
 */
namespace BELDANOR.Classes
{
    public class License
    {
        public int Id { get; set; }
        public string Id_KeyCompany { get; set; }
        public string Id_KeyLicense { get; set; }
        public string BookedName { get; set; }
        public bool Booked { get; set; }
        public string ValidityUntil { get; set; }
        public string BookedUntil { get; set; }
        public string BookedSince { get; set; }
        public string BookingDays { get; set; }
        public string Text { get; set; }

    }

}
