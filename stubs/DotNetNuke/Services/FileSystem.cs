// Stand-in for DotNetNuke (DotNetNuke.Services.FileSystem): the file extensions the host lets users upload.
using System;
using System.Linq;

namespace DotNetNuke.Services.FileSystem
{
    public class FileExtensionWhitelist
    {
        private readonly string[] extensions;

        /// <summary>Extensions separated by ',' with or without the leading dot.</summary>
        public FileExtensionWhitelist(string extensionList)
        {
            extensions = (extensionList ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => "." + e.Trim().TrimStart('.').ToLowerInvariant()).ToArray();
        }

        public bool IsAllowedExtension(string extension)
        {
            return !string.IsNullOrEmpty(extension) && extensions.Contains("." + extension.Trim().TrimStart('.').ToLowerInvariant());
        }
    }
}
