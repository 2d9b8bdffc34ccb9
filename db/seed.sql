-- A small seed for the Keys Central site: lookup rows, a few keys and the site's content pages.
SET NAMES utf8mb4;
INSERT INTO titles (id, Description, DisplayOrder) VALUES (1,'Dr',1),(2,'Mr',2),(3,'Ms',3),(4,'Prof',4);
INSERT INTO experience (id, Description, DisplayOrder) VALUES (1,'Student',1),(2,'Amateur naturalist',2),(3,'Professional taxonomist',3);
INSERT INTO resourcetypes (id, Description, DisplayOrder) VALUES (1,'Dichotomous key',1),(2,'Multi-access key',2),(3,'Field guide',3);
INSERT INTO vocabularies (id, Description, Details, DisplayOrder) VALUES (1,'[Not Set]',NULL,0),(2,'Non-technical',NULL,1),(3,'Technical',NULL,2);
INSERT INTO languages (id, Code, Description, DisplayOrder) VALUES (1,'en','English',1),(2,'fr','French',2),(3,'es','Spanish',3);
INSERT INTO accessibility (id, Description, DisplayOrder) VALUES (1,'Free',1),(2,'Registration required',2),(3,'Paid',3);
INSERT INTO technicalskills (id, Description, DisplayOrder) VALUES (1,'Beginner',1),(2,'Intermediate',2),(3,'Expert',3);
INSERT INTO imagery (id, Description, DisplayOrder) VALUES (1,'None',1),(2,'Some',2),(3,'Richly illustrated',3);
INSERT INTO taxonomiccompleteness (id, Description, DisplayOrder) VALUES (1,'Complete',1),(2,'Incomplete',2);
INSERT INTO regiontypes (id, Name, DisplayOrder) VALUES (1,'Continent',1),(2,'Country',2),(3,'State',3);
INSERT INTO regions (id, Name, DisplayOrder, RegionTypeId) VALUES (1,'Africa',1,1),(2,'Madagascar',2,2),(3,'Australia',3,2),(4,'Oregon',4,3);
INSERT INTO userprofiles (id, UserName, Firstname, Lastname, AddressPublic, DescriptionPublic, EmailPublic, ExperiencePublic, FaxPublic, ImagePublic, PhonePublic,
  AllowApiKey, ApiKeyRequested, UserUUID, TitleId, ExperienceId)
  VALUES (1,'alice','Alice','Arthropoda',0,0,0,0,0,0,0,0,0,'6f1c2a3e-0000-4000-8000-000000000001',1,3);
INSERT INTO keystore (id, DateAdded, HitCount, Title, ExternalResourcePath, Description, Publisher, TaxonomicScope, GeographicScope, AllowEmailContact,
  ContactEmail, UserProfileId, VocabularyId, ResourceTypeId, LanguageId, AccessibilityId)
  VALUES (1,'2010-03-01 10:00:00',12,'Common Millipedes of Madagascar','http://millipedes.example.org/key.html','An illustrated key to the common millipedes.',
          'Madagascan Millipede Society','Diplopoda','Madagascar',1,'alice@example.org',1,2,1,1,1),
         (2,'2010-05-10 10:00:00',40,'Beetles of Oregon','http://beetles.example.org/','A multi-access key to beetle families.',
          'Oregon Entomology','Coleoptera','Oregon',0,NULL,1,3,2,1,1),
         (3,'2011-01-20 10:00:00',3,'Australian Ants','http://ants.example.org/','Field guide to ant genera.',
          'Ant Society','Formicidae','Australia',0,NULL,1,2,3,1,2);
INSERT INTO contentpages (id, PageName, Title, PageContent) VALUES
 (1,'Home','Keys Central','<p>Welcome to Keys Central. Find, submit and manage identification keys: [KEY_COUNT] keys are listed so far.</p>'),
 (2,'HomeSide','News','<p>Keys Central now lists keys from contributors around the world.</p>'),
 (3,'About','About Keys Central','<p>Keys Central is a directory of identification keys for all groups of organisms.</p>');
INSERT INTO my_aspnet_users (id, name) VALUES (1,'admin'),(2,'alice'),(3,'albert'),(4,'bob'),(5,'dave');
INSERT INTO my_aspnet_membership (userId, Email, IsApproved, CreationDate) VALUES
 (1,'admin@example.org',1,'2010-01-01'),(2,'alice@example.org',1,'2010-01-02'),(3,'albert@example.org',1,'2010-01-03'),
 (4,'bob@example.org',1,'2010-01-04'),(5,'dave@example.org',1,'2010-01-05');
