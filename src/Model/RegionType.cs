/*
 * Entity Framework entity for "RegionType": a display order, an Int64 key, a required name, and
 * the many side of FK_RegionType back to Region. Scalar setters follow the same hook-and-report
 * sequence as Region, and the region collection lives in the RelationshipManager instead of a
 * field. IsReference=true on the data contract serializes shared objects once and refers back to
 * them afterwards, so the Region-to-RegionType cycle does not repeat itself.
 */
using System; 
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects.DataClasses;
namespace OblaNo.Model { 
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="RegionType")]
    [Serializable()]
    public partial class RegionType : EntityObject {
        /// <summary>
        /// Create a new RegionType object.
        /// </summary>
        /// <param name="displayOrder">Initial value of the DisplayOrder property.</param>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static RegionType CreateRegionType(global::System.Int64 displayOrder, global::System.Int64 id, global::System.String name) {
            // Every argument goes through its setter, so a null name makes the factory throw and
            // return no object; a zero id raises no id events because it equals the default.
            RegionType regionType = new RegionType();
            regionType.DisplayOrder = displayOrder;
            regionType.id = id;
            regionType.Name = name;
            return regionType;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 DisplayOrder {
            get {
                return _DisplayOrder;
            }
            set {
                OnDisplayOrderChanging(value);
                ReportPropertyChanging("DisplayOrder");
                _DisplayOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayOrder");
                OnDisplayOrderChanged();
            }
        }
        private global::System.Int64 _DisplayOrder;
        partial void OnDisplayOrderChanging(global::System.Int64 value);
        partial void OnDisplayOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 id {
            get {
                return _id;
            }
            set {
                // Guarded like the other key setters here: writing the same id again raises no
                // notifications and calls no hooks.
                if (_id != value) {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Int64 _id;
        partial void OnidChanging(global::System.Int64 value);
        partial void OnidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // Non-nullable: null throws, but empty or whitespace text passes, since no content
                // check is made.
                _Name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_RegionType", "region")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Region> region {
            get {
                // The getter returns the collection for the same relationship and role strings
                // that Region.regiontype uses as its counterpart; it is empty when no Region is
                // linked. The XML and SOAP ignore attributes leave it out of those serializers,
                // while DataMember keeps it in data-contract output.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Region>("OblaNoModel.FK_RegionType", "region");
            }
            set {
                // Null is ignored; a non-null collection is installed in place of the manager's
                // own.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Region>("OblaNoModel.FK_RegionType", "region", value);
                }
            }
        }
    }
}
