using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities;
using DotNetNuke.Services.FileSystem;

namespace Valvilio.DNN.Modules.Registration
{
    [Serializable]
    public class RegFileUploads : List<RegFileUploadsInfo>
    {
        public static string Key { get { return "RegFileUploads"; } }

        private string UploadPath
        {
            get
            {
                //update for cart assigning default upload folder
                const string defaultUploadPath = "ValvilioRegPro/Uploads";
                // Anonymous uploads share a single folder; signed-in users get a subfolder named
                // after their login.
                if (!HttpContext.Current.User.Identity.IsAuthenticated) return defaultUploadPath;

                return defaultUploadPath + string.Format("/{0}", HttpContext.Current.User.Identity.Name);
            }
        }

        public void ProcessFileUploads(List<HttpPostedFile> uploads)
        {
            string targetFolder = GetTargetFolder();
            foreach (HttpPostedFile upload in uploads)
            {
                // Anonymous visitors share one folder, so their files get a unique prefix.
                RegFileUploadsInfo item = new RegFileUploadsInfo()
                    { FileName = HttpContext.Current.User.Identity.IsAuthenticated ? upload.FileName : Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(upload.FileName),
                      UserName = HttpContext.Current.User.Identity.Name,
                      CreateDate = DateTime.Now
                    };
                this.Add(item);
                // Only the bare file name is kept, so a client path cannot steer the save
                // location. A signed-in user's file with the same name replaces that user's earlier one.
                upload.SaveAs(Path.Combine(targetFolder, Path.GetFileName(item.FileName)));
            }
        }
        public string GetTargetFolder()
        {
            string storePath = DotNetNuke.Entities.Portals.PortalSettings.Current.HomeDirectory + UploadPath;

            string uploadPath = HttpContext.Current.Server.MapPath(storePath);

            // The folder is created when it is missing so that SaveAs does not fail on a new
            // user's first upload.
            if (!Directory.Exists(uploadPath)) Directory.CreateDirectory(uploadPath);
            return uploadPath;
        }
    }
}
