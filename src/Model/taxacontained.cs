/*
 * Entity Framework entity for a taxacontained row: an id key, a required Name, and the single
 * KeyStore it belongs to through FK_KeyStore. Unlike the lookup entities, it has a reference and
 * not a collection, so reads and writes go through the EntityReference's Value.
 */
namespace OblaNo.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityType(NamespaceName = "OblaNoModel", Name = "taxacontained")]
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class taxacontained : EntityObject
    {
        private long _id;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public long id
        {
            get { return _id; }
            set
            {
                // Unchanged keys are not reported, so a tracked row's id may be reassigned the
                // same value safely.
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }

        private string _Name;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                // False forbids null, so a null Name throws at assignment.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("OblaNoModel", "FK_KeyStore", "KeyStore")]
        public KeyStore keystore
        {
            // Value is null when no KeyStore is related or the reference has not been loaded into
            // the context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KeyStore>("OblaNoModel.FK_KeyStore", "KeyStore").Value; }
            // Assigning another KeyStore moves this row to it, and assigning null removes the
            // relationship; the context records either change for the next save.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KeyStore>("OblaNoModel.FK_KeyStore", "KeyStore").Value = value; }
        }
    }
}
