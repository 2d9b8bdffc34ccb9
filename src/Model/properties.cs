/*
 * Entity for the "properties" type: an Int64 key and an Int64 HitCount. The HitCount setter has no
 * equality check and reports every assignment, while the key setter ignores a write of its current
 * value. Both run the partial Changing and Changed hooks around the tracker's change reports.
 */
using System; 
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects.DataClasses;
namespace OblaNo.Model { 
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="properties")]
    [Serializable()]
    public partial class properties : EntityObject {
        /// <summary>
        /// Create a new properties object.
        /// </summary>
        /// <param name="hitCount">Initial value of the HitCount property.</param>
        /// <param name="id">Initial value of the id property.</param>
        public static properties Createproperties(global::System.Int64 hitCount, global::System.Int64 id) {
            // HitCount is set first; a hitCount of 0 still raises its events, but an id of 0
            // matches the default and raises none.
            properties properties = new properties();
            properties.HitCount = hitCount;
            properties.id = id;
            return properties;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 HitCount {
            get {
                return _HitCount;
            }
            set {
                // Writing the same count twice raises two change notifications. The setter only
                // stores what it is given, so any counting is a read-then-write done by the
                // caller.
                OnHitCountChanging(value);
                ReportPropertyChanging("HitCount");
                // No range check: negative counts are stored as given.
                _HitCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HitCount");
                OnHitCountChanged();
            }
        }
        private global::System.Int64 _HitCount;
        partial void OnHitCountChanging(global::System.Int64 value);
        partial void OnHitCountChanged();
    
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
                // Key guard: an unchanged id skips the hooks and both change reports.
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
    
    }
}
