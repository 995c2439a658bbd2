/*
 * Width and height pair, read-only to callers: the constructor sets both with no range check, so
 * zero or negative values are kept.
 */
namespace Thesis.Utility.Validator
{
    /// <summary>
    /// 图片的宽度和高度
    /// </summary>
    public class SizeInfo
    {
        public SizeInfo(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }
    }
}
