/*
 * Maps one Accessibility row for Entity Framework's ObjectContext change tracking. Each scalar
 * setter runs an optional partial hook, tells the tracker a change is coming, stores the validated
 * value, confirms the change and runs a second hook. The keystore property reaches related
 * KeyStore entities through the relationship manager rather than a field. The id property is the
 * entity key, so the factory sets it together with the non-nullable DisplayOrder, while
 * Description may stay null.
 */
namespace OblaNo.Model
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="Accessibility")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Accessibility : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Accessibility object.
        /// </summary>
        /// <param name="displayOrder">Initial value of the DisplayOrder property.</param>
        /// <param name="id">Initial value of the id property.</param>
        public static Accessibility CreateAccessibility(global::System.Int64 displayOrder, global::System.Int64 id)
        {
            // Both required scalars come from arguments; Description stays null, which its
            // IsNullable=true mapping permits.
            return new Accessibility {DisplayOrder = displayOrder, id = id};
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Changing is reported before the field is written and Changed after, so the
                // change tracker can capture the original value before it is overwritten.
                ReportPropertyChanging("Description");
                // Passing true lets SetValidValue accept null, matching IsNullable=true on this
                // column.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// Partial hook: if no other part of the class implements it, the compiler removes the call
        /// entirely.
        /// </summary>
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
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
                // Unlike id, this setter has no equality check, so assigning the same number still
                // raises both change notifications.
                _DisplayOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayOrder");
                OnDisplayOrderChanged();
            }
        }
        private global::System.Int64 _DisplayOrder;
        partial void OnDisplayOrderChanging(global::System.Int64 value);
        partial void OnDisplayOrderChanged();
    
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
                // The equality guard keeps an unchanged key from being reported, since the
                // framework refuses key changes on a tracked entity; reassigning the same value
                // stays harmless.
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

        #endregion

        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the collection out of XML and SOAP serialization, while
        /// DataMember still includes it in data-contract output. There, IsReference=true lets
        /// back-references between related objects serialize without looping.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Accessibility", "KeyStore")]
        public EntityCollection<KeyStore> keystore
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KeyStore>("OblaNoModel.FK_Accessibility", "KeyStore");
            }
            set
            {
                // A null assignment is ignored, so the existing collection is never cleared this
                // way.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KeyStore>("OblaNoModel.FK_Accessibility", "KeyStore", value);
                }
            }
        }

        #endregion
    }
}
