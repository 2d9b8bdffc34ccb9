/*
 * Stores uploaded key files under a configurable base folder, spread across numbered subfolders
 * that each hold a limited number of entries. Every setting is read from app settings with a
 * built-in default. UploadFile checks size and extension, deletes the file at the previous path,
 * picks a subfolder through GetSubFolder and saves the upload. The relative path it returns is
 * what callers pass back later as existingFilePath and combine with GetResourceBasePath or
 * GetResourceURL.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;

namespace OblaNo
{
    public class KeyUpload
    {
        private const string TOKEN_PATTERN_KEYFILE_PATH = "patternKeyFilePath";
        private const string TOKEN_MAX_KEYFILES_PERDIR = "maxKeyFilesPerDir";
        private const string TOKEN_MAX_KEYFILESIZE_MB = "maxKeyFileSizeMB";
        private const string TOKEN_BASE_KEYFILE_UPLOAD_DIR = "baseKeyFileUploadDir";
        private const string TOKEN_VALID_KEYFILE_UPLOAD_TYPES = "validKeyFileUploadTypes";
        private const string TOKEN_DELIM_VALID_KEYFILE_UPLOAD_TYPES = "delimValidKeyFileUploadTypes";

        private const string DEFAULT_PATTERN_KEYFILE_PATH = "{0}/IDLKey-{1}.{2}";
        private const string DEFAULT_MAX_KEYFILES_PERDIR = "2";
        private const string DEFAULT_MAX_KEYFILESIZE_MB = "500";
        private const string DEFAULT_BASE_KEYFILE_UPLOAD_DIR = "~/KeyStore/";
        private const string DEFAULT_VALID_KEYFILE_UPLOAD_TYPES = "zip,tz";
        private const string DEFAULT_DELIM_VALID_KEYFILE_UPLOAD_TYPES = ",";

        public string UploadFile(
            Page sender,
            long keyId,
            FileUpload fileUploadCtrl,
            string existingFilePath)
        {
            string patternKeyFilePath =
                GetFromWebConfig(TOKEN_PATTERN_KEYFILE_PATH, DEFAULT_PATTERN_KEYFILE_PATH);

            // With no file posted, the existing relative path is returned unchanged and nothing on
            // disk is touched.
            string relativeUploadFilePath = existingFilePath;

            if (fileUploadCtrl.HasFile)
            {
                long maxFileSize;
                if (!long.TryParse(GetFromWebConfig(TOKEN_MAX_KEYFILESIZE_MB, DEFAULT_MAX_KEYFILESIZE_MB), out maxFileSize))
                {
                    throw new Exception("maxFileSize is missing from web.config");
                }
                // The limit is configured in megabytes, so the default 500 becomes 500 × 1,048,576
                // = 524,288,000 bytes.
                maxFileSize *= (1024 * 1024);   // Convert to bytes

                if (fileUploadCtrl.FileContent.Length > maxFileSize)
                {
                    throw new IOException("This key exceeds the size limit of "
                        + maxFileSize + " and so cannot be uploaded");
                }

                // TrimStart drops the leading dot; a file name with no extension gives an empty
                // suffix, which no valid type matches.
                string fileSuffix = Path.GetExtension(fileUploadCtrl.FileName).TrimStart('.');

                string validKeyFileUploadTypes = GetFromWebConfig(TOKEN_VALID_KEYFILE_UPLOAD_TYPES, DEFAULT_VALID_KEYFILE_UPLOAD_TYPES);
                {
                    // The upload is valid when its extension equals any configured type, ignoring
                    // case; with the defaults "zip,tz" and ",", key.ZIP passes and key.rar does
                    // not.
                    bool valid =
                        0 <
                        validKeyFileUploadTypes.Split(
                            new string[] { GetFromWebConfig(TOKEN_DELIM_VALID_KEYFILE_UPLOAD_TYPES,
                                DEFAULT_DELIM_VALID_KEYFILE_UPLOAD_TYPES)
                            },
                            StringSplitOptions.RemoveEmptyEntries)
                        .Count(s => s.Equals(fileSuffix,
                            StringComparison.InvariantCultureIgnoreCase));

                    if (!valid)
                    {
                        throw new IOException("You cannot upload a key of type '." + fileSuffix + "'." +
                            " Acceptable types are '" + validKeyFileUploadTypes + "'");
                    }
                }

                string basePath = GetResourceBasePath();

                // The previous key file is deleted before the new one is written, and only when a
                // new file was posted.
                DeleteExistingKeyFile(
                    sender,
                    existingFilePath,
                    basePath);

                DirectoryInfo baseDir =
                    new DirectoryInfo(sender.Server.MapPath(basePath));

                // With the default pattern, subfolder "3", key 42 and suffix "zip" give
                // "3/IDLKey-42.zip", which is appended to the base path to get the physical
                // location.
                relativeUploadFilePath = string.Format(
                    patternKeyFilePath,
                    GetSubFolder(baseDir), keyId, fileSuffix);

                string fullPath = sender.Server.MapPath(basePath + relativeUploadFilePath);

                fileUploadCtrl.SaveAs(fullPath);
            }
            return relativeUploadFilePath;
        }

        public string GetResourceBasePath()
        {
            return
                GetFromWebConfig(TOKEN_BASE_KEYFILE_UPLOAD_DIR,
                    DEFAULT_BASE_KEYFILE_UPLOAD_DIR);
        }

        /// <summary>
        /// Builds an absolute URL by replacing "~" in the base path with the request URI's text
        /// before the first slash that follows "://", which holds the scheme, host and any port. If
        /// no such slash exists, the path is returned with "~" still in place.
        /// </summary>
        public string GetResourceURL()
        {
            string resBasePath = GetResourceBasePath();

            // the index after the scheme's :// (http:// or https://)
            int start = System.Web.HttpContext.Current.Request.Url.AbsoluteUri.IndexOf("://") + "://".Length;
            // the end index of https://localhost/      ->  localhost
            int end = System.Web.HttpContext.Current.Request.Url.AbsoluteUri.IndexOf('/', start);

            if (end > 0)
            {
                string baseUrl = System.Web.HttpContext.Current.Request.Url.AbsoluteUri.Remove(end);
                resBasePath = resBasePath.Replace("~", baseUrl);
            }

            return resBasePath;
        }

        public void DeleteExistingKeyFile(
            Page sender,
            string existingFilePath,
            string basePath)
        {
            // A null existing path means there is nothing to delete, a null base path falls back
            // to the configured folder, and a file that is already gone is skipped.
            if (existingFilePath != null)
            {
                if (basePath == null)
                {
                    basePath = GetFromWebConfig(TOKEN_BASE_KEYFILE_UPLOAD_DIR,
                        DEFAULT_BASE_KEYFILE_UPLOAD_DIR);
                }
                string path = sender.Server.MapPath(basePath + existingFilePath);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        protected string GetSubFolder(DirectoryInfo baseDir)
        {
            int currFolderNumber = 0;
            // Picks the most recently created subfolder whose name parses as a number. TryParse
            // runs inside the predicate, so when no folder matches currFolderNumber ends at 0 and
            // the folder created is "1".
            DirectoryInfo workingDir =
                baseDir.GetDirectories().OrderByDescending(f => f.CreationTime).
                FirstOrDefault(f => int.TryParse(f.Name, out currFolderNumber));
            if (workingDir == null)
            {
                workingDir = baseDir.CreateSubdirectory((++currFolderNumber).ToString());
            }
            else
            {
                int maxKeyFilesPerDir;
                if (!int.TryParse(GetFromWebConfig(TOKEN_MAX_KEYFILES_PERDIR, DEFAULT_MAX_KEYFILES_PERDIR), out maxKeyFilesPerDir))
                {
                    throw new Exception("maxFilesPerDir is missing from web.config");
                }
                // Files and subfolders both count toward the limit; with the default of 2, a
                // folder "3" holding two keys leads to a new folder "4".
                if (workingDir.GetFileSystemInfos().Count() >= maxKeyFilesPerDir)
                {
                    if (!int.TryParse(workingDir.Name, out currFolderNumber))
                    {
                        throw new Exception("Existing key file upload folder '" +
                        workingDir.Name + "' is corrupted. It should be a number.");
                    }
                    workingDir = baseDir.CreateSubdirectory((++currFolderNumber).ToString());
                }
            }
            return workingDir.Name;
        }

        /// <summary>
        /// A setting absent from app settings falls back to the given default.
        /// </summary>
        protected string GetFromWebConfig(string token, string defaultValue)
        {
            return WebConfigurationManager.AppSettings[token] ?? defaultValue;
        }
    }
}
