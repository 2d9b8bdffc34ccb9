/*
 * Serves as the Entity Framework ObjectContext for the OblaNoEntities container. It opens a
 * connection from a named configuration entry, a connection string or an existing
 * EntityConnection, and exposes one ObjectSet per entity set. Each set property creates its
 * ObjectSet on first read and caches it in a private field for the life of the context. Each AddTo
 * method queues an entity under the same set name for insertion on the next SaveChanges. Set names
 * are plain strings that must equal the names in the model's entity container, so a renamed set
 * must change in its property and its AddTo method together.
 */
namespace OblaNo.Model
{
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    
    public partial class OblaNoEntities : ObjectContext
    {
        /// <summary>
        /// Each field stays null until its property is first read, then holds the same ObjectSet
        /// for every later read on this context.
        /// </summary>
        private ObjectSet<ContentPage> _ContentPages;
    
        private ObjectSet<Experience> _Experience;
    
        private ObjectSet<KeyStore> _KeyStore;
    
        private ObjectSet<Title> _Titles;
    
        private ObjectSet<UserProfile> _UserProfiles;

        private ObjectSet<ResourceType> _ResourceTypes;

        /// <summary>
        /// The region sets carry a Set suffix in both the field and the container name, and the
        /// string passed to CreateObjectSet must repeat it exactly.
        /// </summary>
        private ObjectSet<Region> _RegionSet;

        private ObjectSet<RegionType> _RegionTypeSet;

        private ObjectSet<Imagery> _Imagery;

        private ObjectSet<TechnicalSkills> _TechnicalSkills;

        private ObjectSet<Vocabulary> _Vocabularies;

        private ObjectSet<Language> _Languages;

        private ObjectSet<Accessibility> _Accessibility;

        private ObjectSet<TaxonomicCompleteness> _TaxonomicCompleteness;

        private ObjectSet<taxacontained> _taxacontained;

        private ObjectSet<rights> _rights;

        private ObjectSet<properties> _properties;

        private ObjectSet<my_aspnet_usersinroles> _my_aspnet_usersinroles;



        /// <summary>
        /// The name= form makes Entity Framework look up the connection string called
        /// OblaNoEntities in the application configuration; the second argument is the default
        /// container name used to resolve unqualified set names.
        /// </summary>
        public OblaNoEntities()
            : base("name=OblaNoEntities", "OblaNoEntities")
        {

        }

        /// <summary>
        /// Takes a full entity connection string, including model metadata, instead of a
        /// configuration key.
        /// </summary>
        public OblaNoEntities(string connectionString)
            : base(connectionString, "OblaNoEntities")
        {

        }

        /// <summary>
        /// Builds the context on an EntityConnection the caller already holds, with the same
        /// default container name.
        /// </summary>
        public OblaNoEntities(EntityConnection connection)
            : base(connection, "OblaNoEntities")
        {

        }



        public ObjectSet<ContentPage> ContentPages
        {
            get
            {
                // The null check has no lock; like the ObjectContext itself, a context instance is
                // meant for one thread at a time.
                if (_ContentPages == null)
                {

                    // CreateObjectSet resolves the name against the default container and throws
                    // if no set of that name holds ContentPage.
                    _ContentPages = CreateObjectSet<ContentPage>("ContentPages");

                }

                return _ContentPages;

            }

        }



        public ObjectSet<Experience> Experience
        {
            get
            {
                if (_Experience == null)
                {

                    // Experience is a singular set name, and both this property and
                    // AddToExperience use it.
                    _Experience = CreateObjectSet<Experience>("Experience");

                }

                return _Experience;

            }

        }



        public ObjectSet<KeyStore> KeyStore
        {
            get
            {
                if (_KeyStore == null)
                {

                    // KeyStore entities are the ones Accessibility.keystore navigates to; the
                    // KeyOwner page reads this set to find a contact address.
                    _KeyStore = CreateObjectSet<KeyStore>("KeyStore");

                }

                return _KeyStore;

            }

        }



        public ObjectSet<Title> Titles
        {
            get
            {
                if (_Titles == null)
                {

                    _Titles = CreateObjectSet<Title>("Titles");

                }

                return _Titles;

            }

        }



        public ObjectSet<UserProfile> UserProfiles
        {
            get
            {
                if (_UserProfiles == null)
                {

                    _UserProfiles = CreateObjectSet<UserProfile>("UserProfiles");

                }

                return _UserProfiles;

            }

        }



        public ObjectSet<ResourceType> ResourceTypes
        {
            get
            {
                if (_ResourceTypes == null)
                {

                    _ResourceTypes = CreateObjectSet<ResourceType>("ResourceTypes");

                }

                return _ResourceTypes;

            }

        }



        public ObjectSet<Region> RegionSet
        {
            get
            {
                if (_RegionSet == null)
                {

                    _RegionSet = CreateObjectSet<Region>("RegionSet");

                }

                return _RegionSet;

            }

        }



        public ObjectSet<RegionType> RegionTypeSet
        {
            get
            {
                if (_RegionTypeSet == null)
                {

                    _RegionTypeSet = CreateObjectSet<RegionType>("RegionTypeSet");

                }

                return _RegionTypeSet;

            }

        }



        public ObjectSet<Imagery> Imagery
        {
            get
            {
                if (_Imagery == null)
                {

                    _Imagery = CreateObjectSet<Imagery>("Imagery");

                }

                return _Imagery;

            }

        }



        public ObjectSet<TechnicalSkills> TechnicalSkills
        {
            get
            {
                if (_TechnicalSkills == null)
                {

                    _TechnicalSkills = CreateObjectSet<TechnicalSkills>("TechnicalSkills");

                }

                return _TechnicalSkills;

            }

        }



        public ObjectSet<Vocabulary> Vocabularies
        {
            get
            {
                if (_Vocabularies == null)
                {

                    _Vocabularies = CreateObjectSet<Vocabulary>("Vocabularies");

                }

                return _Vocabularies;

            }

        }



        public ObjectSet<Language> Languages
        {
            get
            {
                if (_Languages == null)
                {

                    _Languages = CreateObjectSet<Language>("Languages");

                }

                return _Languages;

            }

        }



        public ObjectSet<Accessibility> Accessibility
        {
            get
            {
                if (_Accessibility == null)
                {

                    _Accessibility = CreateObjectSet<Accessibility>("Accessibility");

                }

                return _Accessibility;

            }

        }



        public ObjectSet<TaxonomicCompleteness> TaxonomicCompleteness
        {
            get
            {
                if (_TaxonomicCompleteness == null)
                {

                    _TaxonomicCompleteness = CreateObjectSet<TaxonomicCompleteness>("TaxonomicCompleteness");

                }

                return _TaxonomicCompleteness;

            }

        }



        public ObjectSet<taxacontained> taxacontained
        {
            get
            {
                if (_taxacontained == null)
                {

                    // Lower-case set names such as taxacontained, rights and properties are passed
                    // exactly as the model spells them.
                    _taxacontained = CreateObjectSet<taxacontained>("taxacontained");

                }

                return _taxacontained;

            }

        }



        public ObjectSet<rights> rights
        {
            get
            {
                if (_rights == null)
                {

                    _rights = CreateObjectSet<rights>("rights");

                }

                return _rights;

            }

        }



        public ObjectSet<properties> properties
        {
            get
            {
                if (_properties == null)
                {

                    _properties = CreateObjectSet<properties>("properties");

                }

                return _properties;

            }

        }



        public ObjectSet<my_aspnet_usersinroles> my_aspnet_usersinroles
        {
            get
            {
                if (_my_aspnet_usersinroles == null)
                {

                    _my_aspnet_usersinroles = CreateObjectSet<my_aspnet_usersinroles>("my_aspnet_usersinroles");

                }

                return _my_aspnet_usersinroles;

            }

        }


        /// <summary>
        /// AddObject only marks the entity as Added in this context's state manager, and related
        /// entities reachable from it are added too. Nothing reaches the database until
        /// SaveChanges.
        /// </summary>
        public void AddToContentPages(ContentPage contentPage)
        {

            base.AddObject("ContentPages", contentPage);

        }


        public void AddToExperience(Experience experience)
        {

            // The set name must be the same string the Experience property passes to
            // CreateObjectSet, or AddObject cannot find the set.
            base.AddObject("Experience", experience);

        }


        public void AddToKeyStore(KeyStore keyStore)
        {

            base.AddObject("KeyStore", keyStore);

        }


        public void AddToTitles(Title title)
        {

            base.AddObject("Titles", title);

        }


        public void AddToUserProfiles(UserProfile userProfile)
        {

            base.AddObject("UserProfiles", userProfile);

        }


        public void AddToResourceTypes(ResourceType resourceType)
        {

            base.AddObject("ResourceTypes", resourceType);

        }


        public void AddToRegionSet(Region region)
        {

            base.AddObject("RegionSet", region);

        }


        public void AddToRegionTypeSet(RegionType regionType)
        {

            base.AddObject("RegionTypeSet", regionType);

        }


        public void AddToImagery(Imagery imagery)
        {

            base.AddObject("Imagery", imagery);

        }


        public void AddToTechnicalSkills(TechnicalSkills technicalSkills)
        {

            base.AddObject("TechnicalSkills", technicalSkills);

        }


        public void AddToVocabularies(Vocabulary vocabulary)
        {

            base.AddObject("Vocabularies", vocabulary);

        }


        public void AddToLanguages(Language language)
        {

            base.AddObject("Languages", language);

        }


        public void AddToAccessibility(Accessibility accessibility)
        {

            // Adding an entity already tracked by another context fails, since an entity object
            // belongs to one context at a time.
            base.AddObject("Accessibility", accessibility);

        }


        public void AddToTaxonomicCompleteness(TaxonomicCompleteness taxonomicCompleteness)
        {

            base.AddObject("TaxonomicCompleteness", taxonomicCompleteness);

        }


        public void AddTotaxacontained(taxacontained taxacontained)
        {

            base.AddObject("taxacontained", taxacontained);

        }


        public void AddTorights(rights rights)
        {

            base.AddObject("rights", rights);

        }


        public void AddToproperties(properties properties)
        {

            base.AddObject("properties", properties);

        }


        public void AddTomy_aspnet_usersinroles(my_aspnet_usersinroles my_aspnet_usersinroles)
        {

            // The set name keeps its underscores and must match the container exactly, like the
            // others.
            base.AddObject("my_aspnet_usersinroles", my_aspnet_usersinroles);

        }

        /// <summary>
        /// Runs the GenerateAPIKeys function import with no parameters and returns the count
        /// ExecuteFunction reports, which is rows affected rather than any key.
        /// </summary>
        public int GenerateAPIKeys()
        {
            // ExecuteFunction runs the mapped store function at once, outside SaveChanges, so
            // pending Added entities are not saved first.
            return base.ExecuteFunction("GenerateAPIKeys");
        }
    }

}
