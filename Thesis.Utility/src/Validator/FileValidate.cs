/*
 * Base validator for uploaded files. It first checks the file extension against an allowed list,
 * then the byte length against the maximum and the minimum, and stops at the first failure with
 * the matching message. Subclasses call base.Check and run content checks only when it passes.
 */
using System;
using System.Linq;
using System.Text;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    public class FileValidate :Validate
    {
        private UploadFile _file;
        private int _maxFileLength;
        /// <summary>
        /// The initial 32 is always replaced, because the only constructor assigns _minFileLength.
        /// </summary>
        private int _minFileLength = 32;
        private string[] _fileExtensions;

        /// <summary>
        /// These messages are public fields, so callers can replace the text; {0} receives a size
        /// string or the extension list.
        /// </summary>
        public string ERR_MSG_FILE_TOO_SMALL = "文件太小，请上传 {0} 以上的文件。";
        public string ERR_MSG_FILE_TOO_BIG = "文件太大，请不要上传超过 {0} 的文件。";
        public string ERR_MSG_FILE_EXTEND = "被禁止的文件扩展名，请上传以下扩展名中的一种:\n{0}";

        public FileValidate(UploadFile file, int minFileLength, int maxFileLength, params string[] fileExtension)
        {
            _file = file;
            _minFileLength = minFileLength;
            _maxFileLength = maxFileLength;
            _fileExtensions = fileExtension;
        }

        public virtual UploadFile File
        {
            get { return _file; }
            set { _file = value; }
        }

        public override ValidateResult Check()
        {
            string ext = FileUtility.GetFileExtension(_file.FileName);

            // A null or empty extension list accepts every extension.
            if (_fileExtensions != null && _fileExtensions.Length > 0)
            {
                if(!FileUtility.IsExtensionIn(ext, _fileExtensions))
                {
                    // The message lists the allowed extensions in lower case, comma-separated, so
                    // { "JPG", "png" } becomes "jpg, png".
                    Message = String.Format(ERR_MSG_FILE_EXTEND, formatArray(_fileExtensions));
                    return ValidateResult.Failed;
                }
            }

            // The maximum is tested before the minimum, and a length equal to either limit passes.
            if (_file.ContentLength > _maxFileLength)
            {
                Message = String.Format(ERR_MSG_FILE_TOO_BIG, FileUtility.GetFileSizeString(_maxFileLength));
                return ValidateResult.Failed;
            }

            if (_file.ContentLength < _minFileLength)
            {
                Message = String.Format(ERR_MSG_FILE_TOO_SMALL, FileUtility.GetFileSizeString(_minFileLength));
                return ValidateResult.Failed;
            }

            Message = String.Empty;
            return ValidateResult.Passed;
        }

        private string formatArray(string[] arr)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < arr.Length; i++)
            {
                if (i > 0)
                    sb.Append(", "); // ", " delimeter

                sb.Append(arr[i].ToLower());
            }
            return sb.ToString();
        }
    }
}
