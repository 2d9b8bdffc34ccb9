/*
 * Entity for the "rights" type: an Int64 key, three optional strings named CCRightsDescription,
 * CCRightsImageURI and CCRightsURI, and a collection of KeyStore entities reached through the
 * FK_Rights relationship. The string setters accept null and report every assignment, while the
 * key setter skips writes of its current value. Like the other entities, each setter wraps the
 * field write between partial hooks and the tracker's ReportPropertyChanging and
 * ReportPropertyChanged calls, in that order.
 */
using System; 
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects.DataClasses;
namespace OblaNo.Model { 
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="rights")]
    [Serializable()]
    public partial class rights : EntityObject {
        /// <summary>
        /// Create a new rights object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static rights Createrights(global::System.Int64 id) {
            // Only the key is required by the factory; the three strings stay null until set,
            // which the model allows, and an id of 0 raises no events.
            rights rights = new rights();
            rights.id = id;
            return rights;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CCRightsDescription {
            get {
                return _CCRightsDescription;
            }
            set {
                OnCCRightsDescriptionChanging(value);
                ReportPropertyChanging("CCRightsDescription");
                // The true argument lets SetValidValue accept null, matching IsNullable=true, so a
                // description can be cleared; no length or content check is made.
                _CCRightsDescription = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CCRightsDescription");
                OnCCRightsDescriptionChanged();
            }
        }
        private global::System.String _CCRightsDescription;
        partial void OnCCRightsDescriptionChanging(global::System.String value);
        partial void OnCCRightsDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CCRightsImageURI {
            get {
                return _CCRightsImageURI;
            }
            set {
                OnCCRightsImageURIChanging(value);
                ReportPropertyChanging("CCRightsImageURI");
                // Kept as a plain string; nothing here checks that it is a well-formed URI, and
                // null is accepted.
                _CCRightsImageURI = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CCRightsImageURI");
                OnCCRightsImageURIChanged();
            }
        }
        private global::System.String _CCRightsImageURI;
        partial void OnCCRightsImageURIChanging(global::System.String value);
        partial void OnCCRightsImageURIChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CCRightsURI {
            get {
                return _CCRightsURI;
            }
            set {
                OnCCRightsURIChanging(value);
                ReportPropertyChanging("CCRightsURI");
                // Same as the image URI: null is allowed and the text is stored unchecked, with a
                // change reported even when the value is unchanged.
                _CCRightsURI = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CCRightsURI");
                OnCCRightsURIChanged();
            }
        }
        private global::System.String _CCRightsURI;
        partial void OnCCRightsURIChanging(global::System.String value);
        partial void OnCCRightsURIChanged();
    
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
                // Key guard: writing the current id again raises no notifications and calls no
                // hooks.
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
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Rights", "KeyStore")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<KeyStore> keystore {
            get {
                // The role string is "KeyStore" while the property is spelled keystore; the
                // string, not the property name, must match the FK_Rights role in the model. The
                // getter returns an empty collection when nothing is linked.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KeyStore>("OblaNoModel.FK_Rights", "KeyStore");
            }
            set {
                // A null assignment leaves the current collection in place; only a non-null
                // collection replaces it.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KeyStore>("OblaNoModel.FK_Rights", "KeyStore", value);
                }
            }
        }
    }
}
