/*
 * Maps one Experience row for Entity Framework's change tracker, using the same setter pattern as
 * the other entities: hook, change report, validated store, change report, hook. Description is
 * required here, so the factory takes it along with the key and DisplayOrder. The userprofile
 * property exposes the UserProfile entities tied by FK_Experience. A nested metadata class, linked
 * through MetadataTypeAttribute, tells Dynamic Data which column to show for an Experience and
 * which to sort by.
 */
namespace OblaNo.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="Experience")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(Experience.ExperienceMetadata))]
    public partial class Experience : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Experience object.
        /// </summary>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="displayOrder">Initial value of the DisplayOrder property.</param>
        public static Experience CreateExperience(global::System.String description, global::System.Int64 id, global::System.Int64 displayOrder)
        {
            // All three non-nullable scalars are set here; passing a null description throws from
            // the Description setter, before the object ever reaches a context.
            return new Experience {Description = description, id = id, DisplayOrder = displayOrder};
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // Passing false makes SetValidValue reject null, enforcing IsNullable=false; for
                // example Description = null throws instead of being stored.
                _Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 id
        {
            get
            {
                return _id;
            }
            set
            {
                // Same key guard as the other entities: only a different value is reported, since
                // the framework refuses a key change on a tracked entity.
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Int64 _id;
        partial void OnidChanging(global::System.Int64 value);
        partial void OnidChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 DisplayOrder
        {
            get
            {
                return _DisplayOrder;
            }
            set
            {
                OnDisplayOrderChanging(value);
                ReportPropertyChanging("DisplayOrder");
                // No equality check here, so reassigning the current order still raises both
                // notifications.
                _DisplayOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayOrder");
                OnDisplayOrderChanged();
            }
        }
        private global::System.Int64 _DisplayOrder;
        partial void OnDisplayOrderChanging(global::System.Int64 value);
        partial void OnDisplayOrderChanged();

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Experience", "userprofile")]
        public EntityCollection<UserProfile> userprofile
        {
            get
            {
                // The relationship name is namespace-qualified, and the role name must match the
                // end declared in the model; a mismatch fails at run time, not at compile time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserProfile>("OblaNoModel.FK_Experience", "userprofile");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserProfile>("OblaNoModel.FK_Experience", "userprofile", value);
                }
            }
        }

        #endregion

        #region Nested Classes
        
        /// <summary>
        /// DisplayColumn names Description as the text shown when an Experience appears as a
        /// foreign-key value, and DisplayOrder as the sort column for those lists.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.DisplayColumn("Description", "DisplayOrder")]
        public class ExperienceMetadata
        {
        }
        #endregion

    }
}
