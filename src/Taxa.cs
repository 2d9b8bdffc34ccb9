using System.Xml.Serialization;

namespace OblaNo
{
    /// <summary>
    /// The taxon name service's answer to taxon/name/{prefix}/?perPage={n}: how many taxa match, and their names.
    /// </summary>
    [XmlRoot("taxa", Namespace = "")]
    public class Taxa
    {
        [XmlAttribute]
        public string count { get; set; }

        [XmlElement("taxon")]
        public TaxaTaxon[] taxon { get; set; }
    }

    public class TaxaTaxon
    {
        [XmlElement]
        public string name { get; set; }
    }
}
