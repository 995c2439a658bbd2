/*
 * Adds image checks on top of the file checks. Once the base extension and length tests pass, it
 * confirms the stream holds an image, decodes it with System.Drawing and compares its pixel width
 * and height with the expected values. An expected value of zero leaves that dimension unchecked.
 * A passing Check records the decoded size for GetOriginalSize; until then that field is unset.
 */
using System;
using System.Drawing;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    public class BitmapValidate : FileValidate
    {
        #region Error Message configuration set

        private const string ERR_MSG_NOT_BITMAP = "错误的图片格式，或者文件已经损坏。";
        private const string ERR_MES_SIZE = "不被允许的图片尺寸，请上传宽度为 {0}px 和高度为 {1}px 的图片。";
        private const string ERR_MSG_SIZE_WIDTH = "不允许的图片宽度，请上传宽度为 {0}px 和任意高度的图片。";
        private const string ERR_MSG_SIZE_HEIGHT = "不允许的图片高度，请上传高度为 {0}px 和任意宽度的图片。";

        #endregion

        private int _width;
        private int _height;
        private SizeInfo _originalSize;

        /// <summary>
        /// The second constructor allows any length from 0 to Int32.MaxValue. The third also leaves
        /// width and height at 0, so only the format is checked.
        /// </summary>
        public BitmapValidate(UploadFile file, int minFileLength, int maxFileLength,
            int width, int height, params string[] extensions)
            : base(file, minFileLength, maxFileLength, extensions)
        {
            _width = width;
            _height = height;
        }

        public BitmapValidate(UploadFile file, int width, int height, params string[] extensions)
            : base(file, 0, Int32.MaxValue, extensions)
        {
            _width = width;
            _height = height;
        }

        public BitmapValidate(UploadFile file, params string[] extensions)
            : base(file, 0, Int32.MaxValue, extensions) { }

        public int ExpectedWidth
        {
            get 
            {
                // A negative expectation is clamped to 0 when read, so it behaves the same as
                // "don't check this dimension".
                if (_width < 0) _width = 0;
                return _width; 
            }
        }

        public int ExpectedHeight
        {
            get
            {
                if (_height < 0) _height = 0;
                return _height;
            }
        }

        public SizeInfo GetOriginalSize()
        {
            return _originalSize;
        }

        public override ValidateResult Check()
        {
            // If the base checks fail, their result and Message are returned unchanged at the end.
            ValidateResult result = base.Check();

            if (result == ValidateResult.Passed)
            {

                if (!FileUtility.IsBitmap(base.File.InputStream))
                {
                    Message = ERR_MSG_NOT_BITMAP;
                    return ValidateResult.Failed;
                }

                // IsBitmap has read the stream, so it is rewound before the picture is decoded.
                base.File.InputStream.Position = 0;
                // The using disposes only the decoded Bitmap; the stream itself remains owned by
                // the UploadFile.
                using (Bitmap picture = new Bitmap(base.File.InputStream))
                {

                    // Exactly one of the three size branches applies. For a 200x100 picture,
                    // expected 0x100 passes because only height is checked, 200x0 passes because
                    // only width is checked, and 200x120 fails with the combined message. Expected
                    // 0x0 skips all size checks.
                    if (ExpectedWidth == 0 &&
                        ExpectedHeight !=  0)
                    {
                        if (ExpectedHeight != picture.Size.Height)
                        {
                            Message = String.Format(ERR_MSG_SIZE_HEIGHT, ExpectedHeight);
                            return ValidateResult.Failed;
                        }
                    }

                    if (ExpectedWidth != 0 &&
                        ExpectedHeight == 0)
                    {
                        if (ExpectedWidth != picture.Size.Width)
                        {
                            Message = String.Format(ERR_MSG_SIZE_WIDTH, ExpectedWidth);
                            return ValidateResult.Failed;
                        }
                    }

                    // 允许用户不对其中的一项进行验证
                    if (ExpectedWidth != 0 &&
                        ExpectedHeight != 0)
                    {
                        if (ExpectedWidth != picture.Size.Width ||
                            ExpectedHeight != picture.Size.Height)
                        {
                            Message = String.Format(ERR_MES_SIZE, ExpectedWidth, ExpectedHeight);
                            return ValidateResult.Failed;
                        }
                    }

                    // The size is recorded only when every check has passed, and the earlier
                    // message is cleared.
                    _originalSize = new SizeInfo(picture.Size.Width, picture.Size.Height);
                    Message = String.Empty;
                    return ValidateResult.Passed;
                }
            }
            return result;
        }
    }
}
