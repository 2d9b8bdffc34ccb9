-- MariaDB schema of the Keys Central site (database oblano); the model's SSDL describes the same tables.
SET NAMES utf8mb4;
CREATE TABLE `contentpages` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `PageName` VARCHAR(255) NOT NULL,
  `Title` VARCHAR(255) NOT NULL,
  `PageContent` LONGTEXT,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `experience` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `keystore` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `DateAdded` DATETIME NOT NULL,
  `HitCount` BIGINT NOT NULL,
  `Title` VARCHAR(255) NOT NULL,
  `ExternalResourcePath` VARCHAR(255),
  `LocalResourcePath` VARCHAR(255),
  `Description` LONGTEXT,
  `Creator` VARCHAR(255),
  `Contributor` VARCHAR(255),
  `Publisher` VARCHAR(255),
  `PublishedYear` BIGINT,
  `Version` VARCHAR(255),
  `Citation` LONGTEXT,
  `TaxonomicScope` VARCHAR(255),
  `TaxaContainedList` LONGTEXT,
  `GeographicScope` VARCHAR(255),
  `SubmitterIsOwner` TINYINT(1),
  `CCRightsURI` VARCHAR(255),
  `CCRightsImageURI` VARCHAR(255),
  `CCRightsDescription` VARCHAR(255),
  `AllowEmailContact` TINYINT(1) NOT NULL,
  `ContactEmail` VARCHAR(255),
  `TaxonomicCompletenessId` BIGINT,
  `PropertiesId` BIGINT,
  `RightsId` BIGINT,
  `Tags` VARCHAR(255),
  `UserProfileId` INT,
  `VocabularyId` BIGINT,
  `ResourceTypeId` BIGINT,
  `AccessibilityId` BIGINT,
  `LanguageId` BIGINT,
  `TechnicalSkillsId` BIGINT,
  `ImageryId` BIGINT,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `titles` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `userprofiles` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `UserName` VARCHAR(255) NOT NULL,
  `Firstname` VARCHAR(255) NOT NULL,
  `Lastname` VARCHAR(255) NOT NULL,
  `Address` LONGTEXT,
  `AddressPublic` TINYINT(1) NOT NULL,
  `Description` LONGTEXT,
  `DescriptionPublic` TINYINT(1) NOT NULL,
  `EmailPublic` TINYINT(1) NOT NULL,
  `ExperiencePublic` TINYINT(1) NOT NULL,
  `Fax` VARCHAR(255),
  `FaxPublic` TINYINT(1) NOT NULL,
  `Image` LONGBLOB,
  `ImagePublic` TINYINT(1) NOT NULL,
  `Phone` VARCHAR(255),
  `PhonePublic` TINYINT(1) NOT NULL,
  `ApiKey` CHAR(36),
  `ActivationKey` VARCHAR(255),
  `AllowApiKey` TINYINT(1) NOT NULL,
  `ApiKeyRequested` TINYINT(1) NOT NULL,
  `DrupalApiKey` VARCHAR(255),
  `UserUUID` VARCHAR(255),
  `TitleId` BIGINT,
  `ExperienceId` BIGINT,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `resourcetypes` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL,
  `Image` LONGBLOB,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `regions` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  `RegionTypeId` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `regiontypes` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `imagery` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `technicalskills` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `vocabularies` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL,
  `Details` LONGTEXT,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `languages` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Code` VARCHAR(255) NOT NULL,
  `Description` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `accessibility` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255),
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `taxonomiccompleteness` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL,
  `DisplayOrder` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `taxacontained` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NOT NULL,
  `KeyStoreId` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `rights` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `CCRightsURI` VARCHAR(255),
  `CCRightsImageURI` VARCHAR(255),
  `CCRightsDescription` VARCHAR(255),
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `properties` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `HitCount` BIGINT NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `my_aspnet_usersinroles` (
  `userId` INT NOT NULL,
  `roleId` INT NOT NULL,
  PRIMARY KEY (`userId`, `roleId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
ALTER TABLE `keystore` ADD CONSTRAINT `FK_UserProfiles` FOREIGN KEY (`UserProfileId`) REFERENCES `userprofiles` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_Vocabulary` FOREIGN KEY (`VocabularyId`) REFERENCES `vocabularies` (`id`);
ALTER TABLE `userprofiles` ADD CONSTRAINT `FK_Titles` FOREIGN KEY (`TitleId`) REFERENCES `titles` (`id`);
ALTER TABLE `userprofiles` ADD CONSTRAINT `FK_Experience` FOREIGN KEY (`ExperienceId`) REFERENCES `experience` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_ResourceTypes` FOREIGN KEY (`ResourceTypeId`) REFERENCES `resourcetypes` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_Accessibility` FOREIGN KEY (`AccessibilityId`) REFERENCES `accessibility` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_Language` FOREIGN KEY (`LanguageId`) REFERENCES `languages` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_TechnicalSkills` FOREIGN KEY (`TechnicalSkillsId`) REFERENCES `technicalskills` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_Imagery` FOREIGN KEY (`ImageryId`) REFERENCES `imagery` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_TaxonomicCompleteness` FOREIGN KEY (`TaxonomicCompletenessId`) REFERENCES `taxonomiccompleteness` (`id`);
ALTER TABLE `taxacontained` ADD CONSTRAINT `FK_KeyStore` FOREIGN KEY (`KeyStoreId`) REFERENCES `keystore` (`id`);
ALTER TABLE `keystore` ADD CONSTRAINT `FK_Rights` FOREIGN KEY (`RightsId`) REFERENCES `rights` (`id`);
ALTER TABLE `regions` ADD CONSTRAINT `FK_RegionType` FOREIGN KEY (`RegionTypeId`) REFERENCES `regiontypes` (`id`);
-- Gives every user who asked for an API key, and is allowed one, a new key.
CREATE PROCEDURE `GenerateAPIKeys`()
  UPDATE `userprofiles` SET `ApiKey` = UUID() WHERE `ApiKeyRequested` = 1 AND `AllowApiKey` = 1 AND `ApiKey` IS NULL;
-- The MySQL membership provider's users (see stubs/WebStubs/MySqlMembershipProvider.cs).
CREATE TABLE `my_aspnet_users` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `applicationId` INT NOT NULL DEFAULT 1,
  `name` VARCHAR(256) NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE `my_aspnet_membership` (
  `userId` INT NOT NULL,
  `Email` VARCHAR(128),
  `IsApproved` TINYINT(1) NOT NULL DEFAULT 1,
  `CreationDate` DATETIME NOT NULL,
  PRIMARY KEY (`userId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
