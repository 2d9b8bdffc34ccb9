namespace OblaNo.Model
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(LanguageMetadata))]
    public partial class Language
    {
        // This Metadata is intentionally empty, and only used to include the DisplayColumn attribute and
        // to provide a human-readable plural name for this object type.
        [DisplayColumn("Description", "DisplayOrder")]
        [DisplayName("Languages")]
        public class LanguageMetadata
        {
        }
    }
}
