/*
 * Entity Framework entity for the OblaNoModel "Region" type: an Int64 key, a required name, a
 * display order and a link to one RegionType. Each scalar setter runs the same steps in order: a
 * partial Changing hook, ReportPropertyChanging, the write through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook. These steps keep the change tracker informed
 * of every write. The RegionType link is held by the RelationshipManager under FK_RegionType,
 * whose other end is RegionType.region, not in a field.
 */
using System; 
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects.DataClasses;
namespace OblaNo.Model { 
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="Region")]
    [Serializable()]
    public partial class Region : EntityObject {
        /// <summary>
        /// Create a new Region object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="displayOrder">Initial value of the DisplayOrder property.</param>
        public static Region CreateRegion(global::System.Int64 id, global::System.String name, global::System.Int64 displayOrder) {
            // Values go through the setters, not the fields, so hooks and notifications fire
            // during construction; an id of 0 equals the field default and skips the id setter's
            // body, while CreateRegion(7, "North", 1) runs it once.
            Region region = new Region();
            region.id = id;
            region.Name = name;
            region.DisplayOrder = displayOrder;
            return region;
        }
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
                // Only key setters compare first; assigning the current id raises nothing, whereas
                // Name and DisplayOrder report a change on every assignment, even an identical
                // one.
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
        /// <summary>
        /// These hooks have no body here; if no other part of the partial class implements them,
        /// the language drops the calls.
        /// </summary>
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
                // The false argument marks Name as non-nullable, so null throws here, after
                // OnNameChanging and ReportPropertyChanging have already run; an empty string is
                // accepted.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 DisplayOrder {
            get {
                return _DisplayOrder;
            }
            set {
                OnDisplayOrderChanging(value);
                ReportPropertyChanging("DisplayOrder");
                // No range check is made, so any Int64, including negatives, is stored.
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
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_RegionType", "regiontype")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public RegionType regiontype {
            get {
                // The getter returns the Value of the reference found by relationship name and
                // target role; these strings must match the model and RegionType.region. The
                // result is null when the reference holds no RegionType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RegionType>("OblaNoModel.FK_RegionType", "regiontype").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RegionType>("OblaNoModel.FK_RegionType", "regiontype").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<RegionType> regiontypeReference {
            get {
                // Exposes the EntityReference object itself, so callers can inspect or load the
                // link without going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RegionType>("OblaNoModel.FK_RegionType", "regiontype");
            }
            set {
                // A null assignment is ignored and the existing reference stays; a non-null one is
                // installed through InitializeRelatedReference.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RegionType>("OblaNoModel.FK_RegionType", "regiontype", value);
                }
            }
        }
    }
}
