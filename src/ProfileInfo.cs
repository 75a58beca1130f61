/*
 * Plain data holders filled from the profile database: one model's id, name, description and image
 * file name, and one manufacturer's id and name.
 */
namespace DPSApp2
{
    /// <summary>
    /// One model of the profile database.
    /// </summary>
    public class ProfileInfo
    {
        public int ProfileId { get; set; }
        public string ModelName { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
    }
}

namespace DPSUtils
{
    public class Manufacturer
    {
        public int ManufacturerId { get; set; }
        public string ManufacturerName { get; set; }
    }
}
