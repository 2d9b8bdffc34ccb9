[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmSchemaAttribute()]

[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_UserProfiles", "UserProfile", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.UserProfile), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), true)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_Vocabulary", "vocabulary", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.Vocabulary), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), true)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_Titles", "Title", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.Title), "UserProfile", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.UserProfile), true)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_Experience", "Experience", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.Experience), "userprofile", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.UserProfile), true)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_ResourceTypes", "resourcetype", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.ResourceType), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), false)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_Accessibility", "accessibility", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.Accessibility), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), false)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_Language", "languages", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.Language), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), false)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_TechnicalSkills", "technicalskills", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.TechnicalSkills), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), false)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_Imagery", "imagery", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.Imagery), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), false)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_TaxonomicCompleteness", "taxonomiccompleteness", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.TaxonomicCompleteness), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), true)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_KeyStore", "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(OblaNo.Model.KeyStore), "taxacontained", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.taxacontained), false)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_Rights", "rights", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(OblaNo.Model.rights), "KeyStore", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.KeyStore), true)]
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("OblaNoModel", "FK_RegionType", "regiontype", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(OblaNo.Model.RegionType), "region", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(OblaNo.Model.Region), false)]

namespace OblaNo.Model {
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel.DataAnnotations;
    using Microsoft.Web.DynamicData;

    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [MetadataType(typeof(UserProfile.UserProfileMetadata))]
    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="UserProfile")]
    [Serializable()]
    public class UserProfile : EntityObject {
        private String _Address;
        private Boolean _AddressPublic;
        private String _Description;
        private Boolean _DescriptionPublic;
        private Boolean _EmailPublic;
        private Boolean _ExperiencePublic;
        private String _Fax;
        private Boolean _FaxPublic;
        private String _Firstname;
        private Int32 _id;
        private Byte[] _Image;
        private Boolean _ImagePublic;
        private String _Lastname;
        private String _Phone;
        private Boolean _PhonePublic;
        private String _UserName;
        private Nullable<global::System.Guid> _ApiKey;
        private String _ActivationKey;
        private Boolean _AllowApiKey;
        private Boolean _ApiKeyRequested;
        private String _DrupalApiKey;
        private String _UserUUID;
        
        /// <summary>
        /// Create a new UserProfile object.
        /// </summary>
        /// <param name="addressPublic">Initial value of the AddressPublic property.</param>
        /// <param name="descriptionPublic">Initial value of the DescriptionPublic property.</param>
        /// <param name="emailPublic">Initial value of the EmailPublic property.</param>
        /// <param name="experiencePublic">Initial value of the ExperiencePublic property.</param>
        /// <param name="faxPublic">Initial value of the FaxPublic property.</param>
        /// <param name="firstname">Initial value of the Firstname property.</param>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="imagePublic">Initial value of the ImagePublic property.</param>
        /// <param name="lastname">Initial value of the Lastname property.</param>
        /// <param name="phonePublic">Initial value of the PhonePublic property.</param>
        /// <param name="userName">Initial value of the UserName property.</param>
        /// <param name="allowApiKey">Initial value of the AllowApiKey property.</param>
        /// <param name="apiKeyRequested">Initial value of the ApiKeyRequested property.</param>
        public static UserProfile CreateUserProfile(global::System.Boolean addressPublic, global::System.Boolean descriptionPublic, global::System.Boolean emailPublic, global::System.Boolean experiencePublic, global::System.Boolean faxPublic, global::System.String firstname, global::System.Int32 id, global::System.Boolean imagePublic, global::System.String lastname, global::System.Boolean phonePublic, global::System.String userName, global::System.Boolean allowApiKey, global::System.Boolean apiKeyRequested) {
            UserProfile userProfile = new UserProfile();
            userProfile.AddressPublic = addressPublic;
            userProfile.DescriptionPublic = descriptionPublic;
            userProfile.EmailPublic = emailPublic;
            userProfile.ExperiencePublic = experiencePublic;
            userProfile.FaxPublic = faxPublic;
            userProfile.Firstname = firstname;
            userProfile.id = id;
            userProfile.ImagePublic = imagePublic;
            userProfile.Lastname = lastname;
            userProfile.PhonePublic = phonePublic;
            userProfile.UserName = userName;
            userProfile.AllowApiKey = allowApiKey;
            userProfile.ApiKeyRequested = apiKeyRequested;
            return userProfile;
        }
        
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Address {
            get {
                return _Address;
            }
            set {
                ReportPropertyChanging("Address");
                _Address = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Address");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean AddressPublic {
            get {
                return _AddressPublic;
            }
            set {
                ReportPropertyChanging("AddressPublic");
                _AddressPublic = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddressPublic");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Description {
            get {
                return _Description;
            }
            set {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean DescriptionPublic {
            get {
                return _DescriptionPublic;
            }
            set {
                ReportPropertyChanging("DescriptionPublic");
                _DescriptionPublic = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DescriptionPublic");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean EmailPublic {
            get {
                return _EmailPublic;
            }
            set {
                ReportPropertyChanging("EmailPublic");
                _EmailPublic = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EmailPublic");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean ExperiencePublic {
            get {
                return _ExperiencePublic;
            }
            set {
                ReportPropertyChanging("ExperiencePublic");
                _ExperiencePublic = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExperiencePublic");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Fax {
            get {
                return _Fax;
            }
            set {
                ReportPropertyChanging("Fax");
                _Fax = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Fax");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean FaxPublic {
            get {
                return _FaxPublic;
            }
            set {
                ReportPropertyChanging("FaxPublic");
                _FaxPublic = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FaxPublic");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String Firstname {
            get {
                return _Firstname;
            }
            set {
                ReportPropertyChanging("Firstname");
                _Firstname = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Firstname");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 id {
            get {
                return _id;
            }
            set {
                if (_id != value) {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Byte[] Image {
            get {
                return StructuralObject.GetValidValue(_Image);
            }
            set {
                ReportPropertyChanging("Image");
                _Image = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Image");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean ImagePublic {
            get {
                return _ImagePublic;
            }
            set {
                ReportPropertyChanging("ImagePublic");
                _ImagePublic = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ImagePublic");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String Lastname {
            get {
                return _Lastname;
            }
            set {
                ReportPropertyChanging("Lastname");
                _Lastname = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Lastname");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Phone {
            get {
                return _Phone;
            }
            set {
                ReportPropertyChanging("Phone");
                _Phone = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Phone");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean PhonePublic {
            get {
                return _PhonePublic;
            }
            set {
                ReportPropertyChanging("PhonePublic");
                _PhonePublic = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PhonePublic");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String UserName {
            get {
                return _UserName;
            }
            set {
                ReportPropertyChanging("UserName");
                _UserName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UserName");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ApiKey {
            get {
                return _ApiKey;
            }
            set {
                ReportPropertyChanging("ApiKey");
                _ApiKey = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApiKey");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String ActivationKey {
            get {
                return _ActivationKey;
            }
            set {
                ReportPropertyChanging("ActivationKey");
                _ActivationKey = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ActivationKey");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean AllowApiKey {
            get {
                return _AllowApiKey;
            }
            set {
                ReportPropertyChanging("AllowApiKey");
                _AllowApiKey = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllowApiKey");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean ApiKeyRequested {
            get {
                return _ApiKeyRequested;
            }
            set {
                ReportPropertyChanging("ApiKeyRequested");
                _ApiKeyRequested = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApiKeyRequested");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String DrupalApiKey {
            get {
                return _DrupalApiKey;
            }
            set {
                ReportPropertyChanging("DrupalApiKey");
                _DrupalApiKey = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DrupalApiKey");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String UserUUID {
            get {
                return _UserUUID;
            }
            set {
                ReportPropertyChanging("UserUUID");
                _UserUUID = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UserUUID");
            }
        }
        
        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Experience", "Experience")]
        public Experience experience {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Experience>("OblaNoModel.FK_Experience", "Experience").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Experience>("OblaNoModel.FK_Experience", "Experience").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Experience> experienceReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Experience>("OblaNoModel.FK_Experience", "Experience");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Experience>("OblaNoModel.FK_Experience", "Experience", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Titles", "Title")]
        public Title titles {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Title>("OblaNoModel.FK_Titles", "Title").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Title>("OblaNoModel.FK_Titles", "Title").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Title> titlesReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Title>("OblaNoModel.FK_Titles", "Title");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Title>("OblaNoModel.FK_Titles", "Title", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_UserProfiles", "KeyStore")]
        public EntityCollection<KeyStore> keystore
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KeyStore>("OblaNoModel.FK_UserProfiles", "KeyStore");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KeyStore>("OblaNoModel.FK_UserProfiles", "KeyStore", value);
                }
            }
        }
        
        #endregion

        #region ToString Overload

        public override string ToString()
        {
            return Firstname + " " + Lastname + " (" + UserName + ")";
        }

        #endregion

        #region Model Metadata

        [DisplayName("User Profile")]
        public class UserProfileMetadata
        {
            private const int WIDE_INPUT = 150;
        
            [Display(Order = 6)]
            [UIHint("HTMLTextHideable", null, "VisibilityColumn", "AddressPublic", "VisibilityColumnPrompt", "Make Public", "DisplayWidth", WIDE_INPUT)]
            public object Address { get; set; }
            
            [ScaffoldColumn(false)]
            public object AddressPublic { get; set; }
            
            [Display(Order = 9, Name = "Description/Interest")]
            [UIHint("HTMLTextHideable", null, "VisibilityColumn", "DescriptionPublic", "VisibilityColumnPrompt", "Make Public", "DisplayWidth", WIDE_INPUT)]
            public object Description { get; set; }
            
            [ScaffoldColumn(false)]
            public object DescriptionPublic { get; set; }
            
            [ScaffoldColumn(false)]
            public object EmailPublic { get; set; }
            
            [UIHint("ForeignKeyHideable", null, "AllowNavigation", false, "VisibilityColumn", "ExperiencePublic", "VisibilityColumnPrompt", "Make Public")]
            [Display(Order = 10, Name = "Experience")]
            public object experience { get; set; }
            
            [ScaffoldColumn(false)]
            public object ExperiencePublic { get; set; }
            
            [UIHint("TextHideable", null, "VisibilityColumn", "FaxPublic", "VisibilityColumnPrompt", "Make Public")]
            [Display(Order = 8)]
            public object Fax { get; set; }
            
            [ScaffoldColumn(false)]
            public object FaxPublic { get; set; }
            
            [Display(Order = 3)]
            public object Firstname { get; set; }
            
            [Display(Order = 4)]
            public object Lastname { get; set; }
            
            [Display(Order = 11)]
            [UIHint("DbImageHideable", null, "VisibilityColumn", "ImagePublic", "VisibilityColumnPrompt", "Make Public")]
            [ImageFormat(200, 300)]
            public object Image { get; set; }
            
            [ScaffoldColumn(false)]
            public object ImagePublic { get; set; }
            
            [UIHint("TextHideable", null, "VisibilityColumn", "PhonePublic", "VisibilityColumnPrompt", "Make Public")]
            [Display(Order = 7)]
            public object Phone { get; set; }
            
            [ScaffoldColumn(false)]
            public object PhonePublic { get; set; }
            
            [Display(Order = 1)]
            [ReadOnly(true)]
            public object UserName { get; set; }

            [UIHint(null, null, "AllowNavigation", false)]
            [Display(Order = 2, Name = "Title")]
            public object titles { get; set; }

            [ScaffoldColumn(false)]
            public object ActivationKey { get; set; }
            [ScaffoldColumn(false)]
            public object ApiKey { get; set; }
            [ScaffoldColumn(false)]
            public object ApiKeyRequested { get; set; }
            [ScaffoldColumn(false)]
            public object AllowApiKey { get; set; }
            [ScaffoldColumn(false)]
            public object keystore { get; set; }

        }

        #endregion
    }

    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [MetadataType(typeof(Vocabulary.VocabularyMetadata))]
    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="Vocabulary")]
    [Serializable()]
    public class Vocabulary : EntityObject {
        private String _Description;
        private String _Details;
        private Int64 _DisplayOrder;
        private Int64 _id;
        
        /// <summary>
        /// Create a new Vocabulary object.
        /// </summary>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="displayOrder">Initial value of the DisplayOrder property.</param>
        /// <param name="id">Initial value of the id property.</param>
        public static Vocabulary CreateVocabulary(global::System.String description, global::System.Int64 displayOrder, global::System.Int64 id) {
            Vocabulary vocabulary = new Vocabulary();
            vocabulary.Description = description;
            vocabulary.DisplayOrder = displayOrder;
            vocabulary.id = id;
            return vocabulary;
        }
        
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String Description {
            get {
                return _Description;
            }
            set {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Details {
            get {
                return _Details;
            }
            set {
                ReportPropertyChanging("Details");
                _Details = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Details");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int64 DisplayOrder {
            get {
                return _DisplayOrder;
            }
            set {
                ReportPropertyChanging("DisplayOrder");
                _DisplayOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayOrder");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public Int64 id {
            get {
                return _id;
            }
            set {
                if (_id != value) {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
        
        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Vocabulary", "KeyStore")]
        public EntityCollection<KeyStore> keystore
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KeyStore>("OblaNoModel.FK_Vocabulary", "KeyStore");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KeyStore>("OblaNoModel.FK_Vocabulary", "KeyStore", value);
                }
            }
        }
        
        #endregion

        #region Model Metadata

        [DisplayColumn("Description", "DisplayOrder")]
        public class VocabularyMetadata
        {
        }

        #endregion
    }
}
