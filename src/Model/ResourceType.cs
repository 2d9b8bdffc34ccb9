/*
 * Entity Framework entity for a resource type, with a description, a numeric id key, an optional
 * image and a display order. Each setter brackets the store with ReportPropertyChanging and
 * ReportPropertyChanged so the object context records the edit. keystore reaches related KeyStore
 * rows through the FK_ResourceTypes relationship. The nested metadata class makes Dynamic Data
 * render Image with the DbImage template at 50x50 and treat Description as the display column,
 * sorted by DisplayOrder.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using Microsoft.Web.DynamicData;
using System.Web.DynamicData;

namespace OblaNo.Model
{
    [MetadataType(typeof(ResourceTypeMetadata))]
    [EdmEntityTypeAttribute(NamespaceName = "OblaNoModel", Name = "ResourceType")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class ResourceType : EntityObject
    {
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                // The false argument rejects null, matching IsNullable = false.
                _Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                // Unlike the other setters, id reports a change only when the value actually
                // differs.
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
        private long _id;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public byte[] Image
        {
            get
            {
                return StructuralObject.GetValidValue(_Image);
            }
            set
            {
                ReportPropertyChanging("Image");
                // The true argument allows null, since the image column is nullable.
                _Image = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Image");
            }
        }
        private byte[] _Image;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public long DisplayOrder
        {
            get
            {
                return _DisplayOrder;
            }
            set
            {
                ReportPropertyChanging("DisplayOrder");
                _DisplayOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayOrder");
            }
        }
        private long _DisplayOrder;
        #endregion
        #region Navigation Properties
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute]
        [EdmRelationshipNavigationPropertyAttribute("OblaNoModel", "FK_ResourceTypes", "KeyStore")]
        public EntityCollection<KeyStore> keystore
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KeyStore>("OblaNoModel.FK_ResourceTypes", "KeyStore");
            }
            set
            {
                // Assigning null is ignored and leaves the current collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KeyStore>("OblaNoModel.FK_ResourceTypes", "KeyStore", value);
                }
            }
        }
        #endregion

        public override string ToString()
        {
            //Count of all Records associated with this Resource Type
            using (OblaNoEntities dc = new OblaNoEntities())
            {
                // Every call opens its own context and runs a count query. A list of N resource
                // types therefore issues N queries, producing text such as "Books (12 keys)".
                long count = (from c in dc.KeyStore
                                      where c.resourcetype.id == this.id
                                      select c).LongCount();

                return Description + " (" + count + " keys)";
            }
        }

        /// <summary>
        /// Create a new ResourceType object.
        /// </summary>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="displayOrder">Initial value of the DisplayOrder property.</param>
        public static ResourceType CreateResourceType(string description, long id, long displayOrder)
        {
            // Sets the three non-nullable scalars; Image stays null.
            ResourceType resourceType = new ResourceType();
            resourceType.Description = description;
            resourceType.id = id;
            resourceType.DisplayOrder = displayOrder;
            return resourceType;
        }

        [DisplayName("Resource Types")]
        [DisplayColumn("Description", "DisplayOrder")]
        public class ResourceTypeMetadata
        {
            /// <summary>
            /// DbImage selects the image field template, and templates reading ImageFormatAttribute
            /// take their width and height from it.
            /// </summary>
            [UIHint("DbImage")]
            [ImageFormatAttribute(50, 50)]//Set image size to 50x50
            public object Image { get; set; }
        }
    }
}
