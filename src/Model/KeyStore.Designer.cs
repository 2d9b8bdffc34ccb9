namespace OblaNo.Model
{
    #region Entities
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="KeyStore")]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(KeyStore.KeyStoreMetadata))]
	public partial class KeyStore : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new KeyStore object.
		/// </summary>
		/// <param name="id">Initial value of the id property.</param>
		/// <param name="dateAdded">Initial value of the DateAdded property.</param>
		/// <param name="hitCount">Initial value of the HitCount property.</param>
		/// <param name="title">Initial value of the Title property.</param>
		/// <param name="allowEmailContact">Initial value of the AllowEmailContact property.</param>
		public static KeyStore CreateKeyStore(global::System.Int64 id, global::System.DateTime dateAdded, global::System.Int64 hitCount, global::System.String title, global::System.Boolean allowEmailContact)
		{
			KeyStore keyStore = new KeyStore();
			keyStore.id = id;
			keyStore.DateAdded = dateAdded;
			keyStore.HitCount = hitCount;
			keyStore.Title = title;
			keyStore.AllowEmailContact = allowEmailContact;
			return keyStore;
		}

		#endregion
		#region Simple Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int64 id
		{
			get
			{
				return this._id;
			}
			set
			{
				if (this._id != value)
				{
					this.OnidChanging(value);
					this.ReportPropertyChanging("id");
					this._id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		private global::System.Int64 _id;
		partial void OnidChanging(global::System.Int64 value);
		partial void OnidChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DateAdded
		{
			get
			{
				return this._DateAdded;
			}
			set
			{
				this.OnDateAddedChanging(value);
				this.ReportPropertyChanging("DateAdded");
				this._DateAdded = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("DateAdded");
				this.OnDateAddedChanged();
			}
		}
		private global::System.DateTime _DateAdded;
		partial void OnDateAddedChanging(global::System.DateTime value);
		partial void OnDateAddedChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int64 HitCount
		{
			get
			{
				return this._HitCount;
			}
			set
			{
				this.OnHitCountChanging(value);
				this.ReportPropertyChanging("HitCount");
				this._HitCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("HitCount");
				this.OnHitCountChanged();
			}
		}
		private global::System.Int64 _HitCount;
		partial void OnHitCountChanging(global::System.Int64 value);
		partial void OnHitCountChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				this.OnTitleChanging(value);
				this.ReportPropertyChanging("Title");
				this._Title = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				this.ReportPropertyChanged("Title");
				this.OnTitleChanged();
			}
		}
		private global::System.String _Title;
		partial void OnTitleChanging(global::System.String value);
		partial void OnTitleChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String ExternalResourcePath
		{
			get
			{
				return this._ExternalResourcePath;
			}
			set
			{
				this.OnExternalResourcePathChanging(value);
				this.ReportPropertyChanging("ExternalResourcePath");
				this._ExternalResourcePath = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("ExternalResourcePath");
				this.OnExternalResourcePathChanged();
			}
		}
		private global::System.String _ExternalResourcePath;
		partial void OnExternalResourcePathChanging(global::System.String value);
		partial void OnExternalResourcePathChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String LocalResourcePath
		{
			get
			{
				return this._LocalResourcePath;
			}
			set
			{
				this.OnLocalResourcePathChanging(value);
				this.ReportPropertyChanging("LocalResourcePath");
				this._LocalResourcePath = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("LocalResourcePath");
				this.OnLocalResourcePathChanged();
			}
		}
		private global::System.String _LocalResourcePath;
		partial void OnLocalResourcePathChanging(global::System.String value);
		partial void OnLocalResourcePathChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				this.OnDescriptionChanging(value);
				this.ReportPropertyChanging("Description");
				this._Description = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Description");
				this.OnDescriptionChanged();
			}
		}
		private global::System.String _Description;
		partial void OnDescriptionChanging(global::System.String value);
		partial void OnDescriptionChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Creator
		{
			get
			{
				return this._Creator;
			}
			set
			{
				this.OnCreatorChanging(value);
				this.ReportPropertyChanging("Creator");
				this._Creator = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Creator");
				this.OnCreatorChanged();
			}
		}
		private global::System.String _Creator;
		partial void OnCreatorChanging(global::System.String value);
		partial void OnCreatorChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Contributor
		{
			get
			{
				return this._Contributor;
			}
			set
			{
				this.OnContributorChanging(value);
				this.ReportPropertyChanging("Contributor");
				this._Contributor = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Contributor");
				this.OnContributorChanged();
			}
		}
		private global::System.String _Contributor;
		partial void OnContributorChanging(global::System.String value);
		partial void OnContributorChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Publisher
		{
			get
			{
				return this._Publisher;
			}
			set
			{
				this.OnPublisherChanging(value);
				this.ReportPropertyChanging("Publisher");
				this._Publisher = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Publisher");
				this.OnPublisherChanged();
			}
		}
		private global::System.String _Publisher;
		partial void OnPublisherChanging(global::System.String value);
		partial void OnPublisherChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Int64> PublishedYear
		{
			get
			{
				return this._PublishedYear;
			}
			set
			{
				this.OnPublishedYearChanging(value);
				this.ReportPropertyChanging("PublishedYear");
				this._PublishedYear = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("PublishedYear");
				this.OnPublishedYearChanged();
			}
		}
		private global::System.Nullable<global::System.Int64> _PublishedYear;
		partial void OnPublishedYearChanging(global::System.Nullable<global::System.Int64> value);
		partial void OnPublishedYearChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				this.OnVersionChanging(value);
				this.ReportPropertyChanging("Version");
				this._Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Version");
				this.OnVersionChanged();
			}
		}
		private global::System.String _Version;
		partial void OnVersionChanging(global::System.String value);
		partial void OnVersionChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Citation
		{
			get
			{
				return this._Citation;
			}
			set
			{
				this.OnCitationChanging(value);
				this.ReportPropertyChanging("Citation");
				this._Citation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Citation");
				this.OnCitationChanged();
			}
		}
		private global::System.String _Citation;
		partial void OnCitationChanging(global::System.String value);
		partial void OnCitationChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String TaxonomicScope
		{
			get
			{
				return this._TaxonomicScope;
			}
			set
			{
				this.OnTaxonomicScopeChanging(value);
				this.ReportPropertyChanging("TaxonomicScope");
				this._TaxonomicScope = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("TaxonomicScope");
				this.OnTaxonomicScopeChanged();
			}
		}
		private global::System.String _TaxonomicScope;
		partial void OnTaxonomicScopeChanging(global::System.String value);
		partial void OnTaxonomicScopeChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String TaxaContainedList
		{
			get
			{
				return this._TaxaContainedList;
			}
			set
			{
				this.OnTaxaContainedListChanging(value);
				this.ReportPropertyChanging("TaxaContainedList");
				this._TaxaContainedList = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("TaxaContainedList");
				this.OnTaxaContainedListChanged();
			}
		}
		private global::System.String _TaxaContainedList;
		partial void OnTaxaContainedListChanging(global::System.String value);
		partial void OnTaxaContainedListChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String GeographicScope
		{
			get
			{
				return this._GeographicScope;
			}
			set
			{
				this.OnGeographicScopeChanging(value);
				this.ReportPropertyChanging("GeographicScope");
				this._GeographicScope = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("GeographicScope");
				this.OnGeographicScopeChanged();
			}
		}
		private global::System.String _GeographicScope;
		partial void OnGeographicScopeChanging(global::System.String value);
		partial void OnGeographicScopeChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Boolean> SubmitterIsOwner
		{
			get
			{
				return this._SubmitterIsOwner;
			}
			set
			{
				this.OnSubmitterIsOwnerChanging(value);
				this.ReportPropertyChanging("SubmitterIsOwner");
				this._SubmitterIsOwner = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("SubmitterIsOwner");
				this.OnSubmitterIsOwnerChanged();
			}
		}
		private global::System.Nullable<global::System.Boolean> _SubmitterIsOwner;
		partial void OnSubmitterIsOwnerChanging(global::System.Nullable<global::System.Boolean> value);
		partial void OnSubmitterIsOwnerChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String CCRightsURI
		{
			get
			{
				return this._CCRightsURI;
			}
			set
			{
				this.OnCCRightsURIChanging(value);
				this.ReportPropertyChanging("CCRightsURI");
				this._CCRightsURI = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("CCRightsURI");
				this.OnCCRightsURIChanged();
			}
		}
		private global::System.String _CCRightsURI;
		partial void OnCCRightsURIChanging(global::System.String value);
		partial void OnCCRightsURIChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String CCRightsImageURI
		{
			get
			{
				return this._CCRightsImageURI;
			}
			set
			{
				this.OnCCRightsImageURIChanging(value);
				this.ReportPropertyChanging("CCRightsImageURI");
				this._CCRightsImageURI = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("CCRightsImageURI");
				this.OnCCRightsImageURIChanged();
			}
		}
		private global::System.String _CCRightsImageURI;
		partial void OnCCRightsImageURIChanging(global::System.String value);
		partial void OnCCRightsImageURIChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String CCRightsDescription
		{
			get
			{
				return this._CCRightsDescription;
			}
			set
			{
				this.OnCCRightsDescriptionChanging(value);
				this.ReportPropertyChanging("CCRightsDescription");
				this._CCRightsDescription = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("CCRightsDescription");
				this.OnCCRightsDescriptionChanged();
			}
		}
		private global::System.String _CCRightsDescription;
		partial void OnCCRightsDescriptionChanging(global::System.String value);
		partial void OnCCRightsDescriptionChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean AllowEmailContact
		{
			get
			{
				return this._AllowEmailContact;
			}
			set
			{
				this.OnAllowEmailContactChanging(value);
				this.ReportPropertyChanging("AllowEmailContact");
				this._AllowEmailContact = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("AllowEmailContact");
				this.OnAllowEmailContactChanged();
			}
		}
		private global::System.Boolean _AllowEmailContact;
		partial void OnAllowEmailContactChanging(global::System.Boolean value);
		partial void OnAllowEmailContactChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String ContactEmail
		{
			get
			{
				return this._ContactEmail;
			}
			set
			{
				this.OnContactEmailChanging(value);
				this.ReportPropertyChanging("ContactEmail");
				this._ContactEmail = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("ContactEmail");
				this.OnContactEmailChanged();
			}
		}
		private global::System.String _ContactEmail;
		partial void OnContactEmailChanging(global::System.String value);
		partial void OnContactEmailChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Int64> TaxonomicCompletenessId
		{
			get
			{
				return this._TaxonomicCompletenessId;
			}
			set
			{
				this.OnTaxonomicCompletenessIdChanging(value);
				this.ReportPropertyChanging("TaxonomicCompletenessId");
				this._TaxonomicCompletenessId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("TaxonomicCompletenessId");
				this.OnTaxonomicCompletenessIdChanged();
			}
		}
		private global::System.Nullable<global::System.Int64> _TaxonomicCompletenessId;
		partial void OnTaxonomicCompletenessIdChanging(global::System.Nullable<global::System.Int64> value);
		partial void OnTaxonomicCompletenessIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Int64> PropertiesId
		{
			get
			{
				return this._PropertiesId;
			}
			set
			{
				this.OnPropertiesIdChanging(value);
				this.ReportPropertyChanging("PropertiesId");
				this._PropertiesId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("PropertiesId");
				this.OnPropertiesIdChanged();
			}
		}
		private global::System.Nullable<global::System.Int64> _PropertiesId;
		partial void OnPropertiesIdChanging(global::System.Nullable<global::System.Int64> value);
		partial void OnPropertiesIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Int64> RightsId
		{
			get
			{
				return this._RightsId;
			}
			set
			{
				this.OnRightsIdChanging(value);
				this.ReportPropertyChanging("RightsId");
				this._RightsId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("RightsId");
				this.OnRightsIdChanged();
			}
		}
		private global::System.Nullable<global::System.Int64> _RightsId;
		partial void OnRightsIdChanging(global::System.Nullable<global::System.Int64> value);
		partial void OnRightsIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Tags
		{
			get
			{
				return this._Tags;
			}
			set
			{
				this.OnTagsChanging(value);
				this.ReportPropertyChanging("Tags");
				this._Tags = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Tags");
				this.OnTagsChanged();
			}
		}
		private global::System.String _Tags;
		partial void OnTagsChanging(global::System.String value);
		partial void OnTagsChanged();

        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_UserProfiles", "UserProfile")]
        public global::OblaNo.Model.UserProfile userprofile
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.UserProfile>("OblaNoModel.FK_UserProfiles", "UserProfile").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.UserProfile>("OblaNoModel.FK_UserProfiles", "UserProfile").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.UserProfile> userprofileReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.UserProfile>("OblaNoModel.FK_UserProfiles", "UserProfile");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.UserProfile>("OblaNoModel.FK_UserProfiles", "UserProfile", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_ResourceTypes", "resourcetype")]
        public global::OblaNo.Model.ResourceType resourcetype
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.ResourceType>("OblaNoModel.FK_ResourceTypes", "resourcetype").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.ResourceType>("OblaNoModel.FK_ResourceTypes", "resourcetype").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.ResourceType> resourcetypeReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.ResourceType>("OblaNoModel.FK_ResourceTypes", "resourcetype");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.ResourceType>("OblaNoModel.FK_ResourceTypes", "resourcetype", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Accessibility", "accessibility")]
        public global::OblaNo.Model.Accessibility accessibility
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Accessibility>("OblaNoModel.FK_Accessibility", "accessibility").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Accessibility>("OblaNoModel.FK_Accessibility", "accessibility").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.Accessibility> accessibilityReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Accessibility>("OblaNoModel.FK_Accessibility", "accessibility");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.Accessibility>("OblaNoModel.FK_Accessibility", "accessibility", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Language", "languages")]
        public global::OblaNo.Model.Language languages
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Language>("OblaNoModel.FK_Language", "languages").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Language>("OblaNoModel.FK_Language", "languages").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.Language> languagesReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Language>("OblaNoModel.FK_Language", "languages");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.Language>("OblaNoModel.FK_Language", "languages", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Vocabulary", "vocabulary")]
        public global::OblaNo.Model.Vocabulary vocabulary
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Vocabulary>("OblaNoModel.FK_Vocabulary", "vocabulary").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Vocabulary>("OblaNoModel.FK_Vocabulary", "vocabulary").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.Vocabulary> vocabularyReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Vocabulary>("OblaNoModel.FK_Vocabulary", "vocabulary");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.Vocabulary>("OblaNoModel.FK_Vocabulary", "vocabulary", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_TechnicalSkills", "technicalskills")]
        public global::OblaNo.Model.TechnicalSkills technicalskills
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.TechnicalSkills>("OblaNoModel.FK_TechnicalSkills", "technicalskills").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.TechnicalSkills>("OblaNoModel.FK_TechnicalSkills", "technicalskills").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.TechnicalSkills> technicalskillsReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.TechnicalSkills>("OblaNoModel.FK_TechnicalSkills", "technicalskills");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.TechnicalSkills>("OblaNoModel.FK_TechnicalSkills", "technicalskills", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Imagery", "imagery")]
        public global::OblaNo.Model.Imagery imagery
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Imagery>("OblaNoModel.FK_Imagery", "imagery").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Imagery>("OblaNoModel.FK_Imagery", "imagery").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.Imagery> imageryReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.Imagery>("OblaNoModel.FK_Imagery", "imagery");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.Imagery>("OblaNoModel.FK_Imagery", "imagery", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_TaxonomicCompleteness", "taxonomiccompleteness")]
        public global::OblaNo.Model.TaxonomicCompleteness taxonomiccompleteness
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.TaxonomicCompleteness>("OblaNoModel.FK_TaxonomicCompleteness", "taxonomiccompleteness").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.TaxonomicCompleteness>("OblaNoModel.FK_TaxonomicCompleteness", "taxonomiccompleteness").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.TaxonomicCompleteness> taxonomiccompletenessReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.TaxonomicCompleteness>("OblaNoModel.FK_TaxonomicCompleteness", "taxonomiccompleteness");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.TaxonomicCompleteness>("OblaNoModel.FK_TaxonomicCompleteness", "taxonomiccompleteness", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_KeyStore", "taxacontained")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::OblaNo.Model.taxacontained> taxacontained
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::OblaNo.Model.taxacontained>("OblaNoModel.FK_KeyStore", "taxacontained");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::OblaNo.Model.taxacontained>("OblaNoModel.FK_KeyStore", "taxacontained", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_Rights", "rights")]
        public global::OblaNo.Model.rights rights
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.rights>("OblaNoModel.FK_Rights", "rights").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.rights>("OblaNoModel.FK_Rights", "rights").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::OblaNo.Model.rights> rightsReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::OblaNo.Model.rights>("OblaNoModel.FK_Rights", "rights");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::OblaNo.Model.rights>("OblaNoModel.FK_Rights", "rights", value);
                }
            }
        }
        #endregion

        [global::System.ComponentModel.DisplayName("Keys Central")]
        public class KeyStoreMetadata
        {
            private const int WIDE_INPUT = 150;

            // UserProfile
            [global::System.ComponentModel.ReadOnly(true)]
            [global::System.ComponentModel.DataAnnotations.Display(AutoGenerateFilter = false, Name = "Submitted By", Order = 1)]
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "AllowNavigation", false)]
            public object userprofile { get; set; }

            // DateAdded
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object DateAdded { get; set; }

            // HitCount
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object HitCount { get; set; }
            
            // Title
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "DisplayWidth", WIDE_INPUT)]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 2,
                Name = "Key Title",
                Description = @"Enter a title for the key (usually the title as displayed on the key’s website or when the key starts. "
                    + @"Example: Common Millipedes of Madagascar",
                Prompt = "Example: Common Millipedes of Madagascar")]
            [global::System.ComponentModel.DataAnnotations.Required]
            public object Title { get; set; }

            // ExternalResourcePath
            [global::System.ComponentModel.DataAnnotations.Display(
                Order = 3,
                Name = "URL",
                Description = "Enter the URL for the web key. "
                + "Note, for accuracy it is a good idea to copy and paste the URL from your web browser. "
                + "Example: http://millipedes.org.mg/mykey.html", 
                Prompt = "Example: http://millipedes.org.mg/mykey.html", 
                GroupName = "Resource")]
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "DisplayWidth", WIDE_INPUT)]
            public object ExternalResourcePath { get; set; }

            // LocalResourcePath
            [global::System.ComponentModel.DataAnnotations.Display(Order = 3, Name = "File Upload", Description = "Choose a .ZIP file on your computer to upload", GroupName = "Resource")]
            [global::System.ComponentModel.DataAnnotations.UIHint("FileUpload", null, "DisplayWidth", 75)]
            public object LocalResourcePath { get; set; }

            // Description
            [global::System.ComponentModel.DataAnnotations.UIHint("MultilineText", null, "DisplayWidth", WIDE_INPUT)]
            [global::System.ComponentModel.DataAnnotations.Display(
                Order = 4,
                Name = "Description",
                Description = "Write a short description of the key, including the type of key, its taxonomic and geographic scope etc. "
                    + "This will be read by people searching for a key, to check whether this will be the right key for them. "
                    + "Example: A simple key to the common species of millipedes in Madagascar, with lots of images to make selection of key "
                    + "features easy, and links to species pages from the Madagascan Millipede Society",
                Prompt = "Example: A simple key to the common species of millipedes in Madagascar, with lots of images to make selection of key features easy, and links to species pages from the Madagascan Millipede Society"
                )]
            [global::System.ComponentModel.DataAnnotations.Required]
            public object Description { get; set; }

            // Creator
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "DisplayWidth", WIDE_INPUT)]
            [global::System.ComponentModel.DataAnnotations.Display(
                Order = 5,
                Name = "Creator(s)",
                Description = "Enter the name(s) of the author(s) of the key, in standard reference format (surnames and initials). "
                + "Example: Johns, P.R., Jones, T.M & Jenkins, A.N",
                Prompt = "Example: Johns, P.R., Jones, T.M & Jenkins, A.N")]
            public object Creator { get; set; }

            // Contributor
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "DisplayWidth", WIDE_INPUT)]
            [global::System.ComponentModel.DataAnnotations.Display(
                Order = 6,
                Name = "Contributor(s)",
                Description = "Enter the names of contributors to the key (not including authors) in standard reference format (surnames and initials). Example: Johns, P.R., Jones, T.M & Jenkins, A.N",
                Prompt = "Example: Johns, P.R., Jones, T.M & Jenkins, A.N")]
            public object Contributor { get; set; }

            // Publisher
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "DisplayWidth", WIDE_INPUT)]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 7, Name = "Publisher", Description = "Enter the name of the publisher for this key. Example: Madagascan Millipede Society", Prompt = "Example: Madagascan Millipede Society", GroupName = "Publishing")]
            public object Publisher { get; set; }

            // PublishedYear
            [global::System.ComponentModel.DataAnnotations.UIHint("Year", null, "DisplayWidth", 4, "PriorToToday", true)]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 8, Name = "Year Published", Description = "Enter a year only. Example: 1997", Prompt = "1997", GroupName = "Publishing")]
            [global::System.ComponentModel.DataAnnotations.Range(1800, 9999, ErrorMessage="Must be a 4 digit year since 1800")]
            public object PublishedYear { get; set; }
            
            // Version
            [global::System.ComponentModel.DataAnnotations.Display(Order = 9, Name = "Version", Description = "Enter a version number if there is one, or a date if there is no version number. Example: 1.5", Prompt = "Example: 1.5", GroupName = "Publishing")]
            public object Version { get; set; }
            
            // Citation
            [global::System.ComponentModel.DataAnnotations.UIHint("HtmlText", null, "DisplayWidth", WIDE_INPUT)]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 10, Name = "Citation", Description = "Enter a citation if appropriate. Example: Johns, P.R., Jones, T.M. & Jenkins, A.N. (1997) Common Millipedes of Madagascar, a web-based illustrated identification guide (Madagascan Millipede Society: Antananarivo)", Prompt = "Example: Johns, P.R., Jones, T.M. & Jenkins, A.N. (1997) Common Millipedes of Madagascar, a web-based illustrated identification guide (Madagascan Millipede Society: Antananarivo)", GroupName = "Publishing")]
            public object Citation { get; set; }
            
            // TaxonomicScope
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchContains", null, "LookupColumn", "TaxonomicScope", "FilterPattern", "*{0}*")]
            [Suggest(Table = "TaxonNameService", Column = "Name", Limit = 10)]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 11, Name = "Taxonomic Scope", Description = "Enter the name of the narrowest taxon that encompasses the key. For example, if your key is to species of millipedes, enter Diplopoda.", Prompt = "Example: Diplopoda", GroupName = "Scopes")]
            [global::System.ComponentModel.DataAnnotations.Required]
            public object TaxonomicScope { get; set; }

            // TaxonomicCompleteness
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "AllowNavigation", false)]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 14, AutoGenerateFilter = false, Name = "Taxonomic Completeness", Description = "Choose an option to indicate how complete the key is for the nominated taxonomic group for the nominated region. 'Complete' means that the key (nominally) includes all members of the taxonomic group in the region. 'Incomplete' means that the key includes only some members of the taxonomic group in the region. Examples of incomplete keys would include keys to common species only, or keys to species of quarantine or health significance", GroupName = "Scopes")]
            public object taxonomiccompleteness { get; set; }

            // TaxaContainedList
            [global::System.ComponentModel.DataAnnotations.UIHint("MultilineText")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 12, Name = "Taxa Contained", Description = "If possible, enter a list of the taxon names included in the key. This will help with searches, so users can find all keys that contain a given taxon. The list should be plain text, with either (a) every taxon on a separate line or (b) all taxa in one line, separated by commas. Example: Glomeris marginata, Armadillidium vulgare, Trigoniulus corallinus [etc]", Prompt = "Example: Glomeris marginata, Armadillidium vulgare, Trigoniulus corallinus [etc]", GroupName = "Scopes")]
            public object TaxaContainedList { get; set; }
            
            // GeographicScope
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchContains", null, "LookupColumn", "GeographicScope", "FilterPattern", "*{0}*")]
            [Suggest(Table = "RegionSet", Column = "Name", Limit = 10)]
            [global::System.ComponentModel.DataAnnotations.Display(AutoGenerateFilter = true, Order = 13, Name = "Geographic Scope", Description = "Enter the name of the geographic area that contains the key. The largest possible geographic scope for a key is ‘World’; some keys may be scoped for a particular continent (e.g. ‘Australia’), ocean (‘Pacific Ocean’) country (‘Madagascar’), state (‘Oregon’) or smaller region. As you type a region name, pick it from the drop-down list", Prompt = "Example: Madagascar", GroupName = "Scopes")]
            [global::System.ComponentModel.DataAnnotations.Required]
            public object GeographicScope { get; set; }

            // ResourceType
            [global::System.ComponentModel.DataAnnotations.UIHint("ForeignKeyImage", null, "AllowNavigation", false, "HideText", true)]
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchForeignKey")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 15, Name = "Key Type", Description = "Choose an option from the list. If none of the options match, choose [Not Set]", GroupName = "KeyInfo")]
            public object resourcetype { get; set; }

            // Accessibility
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "AllowNavigation", false)]
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchForeignKey")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 16, Name = "Accessibility", Description = "Choose an option from the list. If none of the options match, choose [Not Set]")]
            public object accessibility { get; set; }

            // Language
            [global::System.ComponentModel.DataAnnotations.UIHint("ForeignKey", null, "AllowNavigation", false)]
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchForeignKey")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 20, Name = "Language", Description = "Choose an option from the list. If none of the options match, choose [Not Set]", GroupName = "KeyInfo")]
            public object languages { get; set; }

            // Vocabulary
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "AllowNavigation", false)]
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchForeignKey")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 21, Name = "Vocabulary", Description = "Choose an option from the list. If none of the options match, choose [Not Set]", GroupName = "KeyInfo")]
            public object vocabulary { get; set; }

            // TechnicalSkills
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "AllowNavigation", false)]
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchForeignKey")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 22, Name = "Technical Skills", Description = "Choose an option from the list. If none of the options match, choose [Not Set]", GroupName = "KeyInfo")]
            public object technicalskills { get; set; }

            // Imagery
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "AllowNavigation", false)]
            [global::System.ComponentModel.DataAnnotations.FilterUIHint("SearchForeignKey")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 23, Name = "Imagery", Description = "Choose an option from the list. If none of the options match, choose [Not Set]", GroupName = "KeyInfo")]
            public object imagery { get; set; }

            // SubmitterIsOwner
            [global::System.ComponentModel.DataAnnotations.UIHint(null, null, "Prompt", "I assert that I hold the copyright or intellectual property rights to this key. I assign the following rights:")]
            [global::System.ComponentModel.DataAnnotations.Display(AutoGenerateFilter = false, Order = 24, Name = "Rights", Description = "Do you own the rights to this key?", GroupName = "Rights")]
            public object SubmitterIsOwner { get; set; }

            // CCRightsURI
            [global::System.ComponentModel.DataAnnotations.UIHint("CCLicense", null, "CCURI ColumnName", "CCRightsURI", "CCImageURI ColumnName", "CCRightsImageURI", "CCDescription ColumnName", "CCRightsDescription")]
            [global::System.ComponentModel.DataAnnotations.Display(Order = 25, Name = "CC Rights", Description = "Choose options from the list", GroupName = "Rights")]
            public object CCRightsURI { get; set; }

            // CCRightsImageURI - not auto generated - needed as a reference by custom CC UI controller
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object CCRightsImageURI { get; set; }

            // CCRightsDescription
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object CCRightsDescription { get; set; }

            // ContactEmail
            [global::System.ComponentModel.DataAnnotations.Display(
                Order = 26,
                Name = "Email contact",
                Description = "This email address will not be displayed on the IdentifyLife website",
                Prompt = "Example: yourname@emailserver.com",
                GroupName = "eMail")]
            [global::System.ComponentModel.DataAnnotations.RegularExpression("^[_]*[a-zA-Z0-9]+((\\.|_+)[a-zA-Z0-9]+)*(\\.|_+)?@([a-zA-Z][a-zA-Z0-9\\-]+\\.)+[a-zA-Z]{2,6}$", ErrorMessage = "Must be a valid email address")]
            [global::System.ComponentModel.DataAnnotations.UIHint("KeyContactHideable", null, "VisibilityColumn", "AllowEmailContact", "VisibilityColumnPrompt", " I allow users of this key to contact me with comments/feedback to this email address<br />", "DisplayWidth", WIDE_INPUT)]
            public object ContactEmail { get; set; }

            // AllowEmailContact - required by custom UI Control
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object AllowEmailContact { get; set; }

            // PropertiesId
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object PropertiesId { get; set; }

            // Tags
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object Tags { get; set; }            

            // taxacontained
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object taxacontained { get; set; }

            // rights
            [global::System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
            public object rights { get; set; }
        }
    }
    #endregion
}
