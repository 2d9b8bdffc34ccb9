/*
 * Entity Framework entity for a content page: a key id, a required PageName and Title, and an
 * optional PageContent. Each setter passes the value through StructuralObject.SetValidValue and
 * brackets the store with ReportPropertyChanging and ReportPropertyChanged, so the context's
 * change tracker records the edit.
 */
namespace OblaNo.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityType(NamespaceName = "OblaNoModel", Name = "ContentPage")]
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class ContentPage : EntityObject
    {
        private long _id;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public long id
        {
            get { return _id; }
            set
            {
                // This guard lets the key be assigned its current value without reporting a
                // change, because Entity Framework rejects key changes on an entity it tracks.
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }

        private string _PageName;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string PageName
        {
            get { return _PageName; }
            set
            {
                // Unlike id, this setter reports a change even when the value is the same, so
                // assigning the current text still marks PageName modified.
                ReportPropertyChanging("PageName");
                // The false argument forbids null, which matches IsNullable = false; a null
                // PageName throws here, before anything is saved.
                _PageName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PageName");
            }
        }

        private string _Title;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Title
        {
            get { return _Title; }
            set
            {
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Title");
            }
        }

        private string _PageContent;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string PageContent
        {
            get { return _PageContent; }
            set
            {
                ReportPropertyChanging("PageContent");
                // True allows null, so a page may exist with no content.
                _PageContent = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PageContent");
            }
        }
    }
}
