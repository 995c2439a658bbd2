/*
 * Opens a file on disk and applies the file checks with "zip" as the only allowed extension and a
 * 1024-byte minimum. When they pass, it creates a new, uniquely named directory under the site's
 * "updates" folder.
 */
using System;
using Thesis.Utility.Common;
using System.IO;

namespace Thesis.Utility.Validator
{
    public sealed class ZipValidate : FileValidate
    {
        private string _file;
        /// <summary>
        /// UploadFile.FromFile runs before the constructor body, so a missing or unreadable path
        /// throws during construction.
        /// </summary>
        public ZipValidate(string file)
            : base(UploadFile.FromFile(file), 1024, Int32.MaxValue, "zip") 
        {
            _file = file;

            
            
        }

        public override ValidateResult Check()
        {
            ValidateResult result = base.Check();
            if (result == ValidateResult.Passed)
            {
                // A new Guid is used for each passing Check, so repeated checks create separate
                // directories.
                string extendPath = WebUtility.SitePhysicalRoot + @"updates\" + Guid.NewGuid().ToString();
                Directory.CreateDirectory(extendPath);
            }

            return result;
        }
   
    }
}
