namespace OblaNo.Model
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityType(NamespaceName = "OblaNoModel", Name = "Language")]
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class Language : EntityObject
    {
        public static Language CreateLanguage(string code, string description, long displayOrder, long id)
        {
            Language language = new Language();
            language.Code = code;
            language.Description = description;
            language.DisplayOrder = displayOrder;
            language.id = id;
            return language;
        }

        private string _Code;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Code
        {
            get { return _Code; }
            set
            {
                ReportPropertyChanging("Code");
                _Code = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Code");
            }
        }

        private string _Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
            }
        }

        private long _DisplayOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public long DisplayOrder
        {
            get { return _DisplayOrder; }
            set
            {
                ReportPropertyChanging("DisplayOrder");
                _DisplayOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayOrder");
            }
        }

        private long _id;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public long id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("OblaNoModel", "FK_Language", "KeyStore")]
        public EntityCollection<KeyStore> keystore
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KeyStore>("OblaNoModel.FK_Language", "KeyStore");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KeyStore>("OblaNoModel.FK_Language", "KeyStore", value);
                }
            }
        }
    }
}
