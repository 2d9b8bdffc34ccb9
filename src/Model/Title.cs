/*
 * Entity Framework entity for one Title choice: an id key, a required Description, a DisplayOrder,
 * and the UserProfile rows that carry this title through FK_Titles. The metadata class makes
 * Dynamic Data show a title by its Description and sort titles by DisplayOrder.
 */
namespace OblaNo.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityType(NamespaceName = "OblaNoModel", Name = "Title")]
    [Serializable]
    [DataContract(IsReference = true)]
    [MetadataType(typeof(TitleMetadata))]
    public partial class Title : EntityObject
    {
        private long _id;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public long id
        {
            get { return _id; }
            set
            {
                // Assigning the current id reports nothing, which keeps a tracked Title from
                // looking as if its key changed.
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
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
                // SetValidValue with false throws on null, so every Title must have a Description.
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
                // Reported even when equal, so any assignment marks DisplayOrder modified.
                _DisplayOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayOrder");
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("OblaNoModel", "FK_Titles", "UserProfile")]
        public EntityCollection<UserProfile> userprofile
        {
            get
            {
                // Unlike the other lookup entities, this navigation leads to UserProfile through
                // FK_Titles. It yields the tracked collection of profiles that hold this title.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserProfile>("OblaNoModel.FK_Titles", "UserProfile");
            }
            set
            {
                // A null assignment is ignored; any other collection initializes the FK_Titles
                // end.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserProfile>("OblaNoModel.FK_Titles", "UserProfile", value);
                }
            }
        }

        /// <summary>
        /// A profile form's title drop-down thus shows Description text and lists the titles in
        /// DisplayOrder order.
        /// </summary>
        [DisplayColumn("Description", "DisplayOrder")]
        public class TitleMetadata
        {
        }
    }
}
