/*
 * Attaches Dynamic Data metadata to GeographicScope: the table is titled "Geographic Regions" and
 * its id column is left out of scaffolded pages.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace OblaNo.Model
{
    [MetadataType(typeof(GeographicScope.GeographicScopeMetadata))]
    public class GeographicScope
    {
        [DisplayName("Geographic Regions")]
        public class GeographicScopeMetadata
        {
            [ScaffoldColumn(false)]
            public object id { get; set; }
        }
    }
}
