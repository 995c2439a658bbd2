/*
 * Wraps a named stream and its byte length, so an upload from an HttpPostedFile, an arbitrary
 * Stream, a file on disk or a byte array is handled the same way. The constructor is private, so
 * instances come only from the static factories. Each factory stores the length as an int, rewinds
 * the stream and hands the stream to the instance. SaveAs reads the recorded length into memory
 * and writes it to a rooted path, then disposes the stream, so a second SaveAs on the same
 * instance cannot read again. Dispose closes the stream and ignores any error.
 */
using System;
using System.Web;
using System.IO;
namespace Thesis.Utility
{
    public sealed class UploadFile 
        :IDisposable
    {
        private UploadFile(int contentLength,string fileName,Stream inputStream)
        {
            _contentLength = contentLength;
            _fileName = fileName;
            _inputStream = inputStream;
        }

        private int _contentLength;
        private string _fileName;
        private Stream _inputStream;

        public Stream InputStream
        {
            get { return _inputStream; }
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public int ContentLength
        {
            get { return _contentLength; }
        }

        /// <summary>
        /// 从 HTML 表单中获取文件
        /// </summary>
        public static UploadFile FromHttpPostedFile(HttpPostedFile file)
        {
            // A missing file or an empty file name yields null rather than an instance, so callers
            // must check for null.
            if (file == null || string.IsNullOrEmpty(file.FileName))
            {
                return null;
            }
            var f = new UploadFile(file.ContentLength, file.FileName, file.InputStream);
            // Rewinding here lets later readers such as SaveAs or the validators start from the
            // first byte.
            if (f._inputStream.Position > 0) f._inputStream.Position = 0;
            return f;
        }

        /// <summary>
        /// 基于Stream
        /// </summary>
        public static UploadFile FromStream(string fileName, Stream inputStream)
        {
            try
            {
                // A null stream throws NullReferenceException at Length, and the catch below
                // reports it as ArgumentNullException.
                var contentLength = inputStream.Length;
                // The length must fit in an int because ContentLength and the SaveAs buffer are
                // int-sized.
                if (contentLength > Int32.MaxValue) throw new Exception("Input stream too long");
                var f = new UploadFile(Convert.ToInt32(contentLength), fileName, inputStream);
                if (f._inputStream.Position > 0) f._inputStream.Position = 0;
                return f;
            }
            catch(NullReferenceException)
            {
                throw new ArgumentNullException("inputStream");
            }
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public static UploadFile FromFile(string path)
        {
            try
            {
                // The file stays open for reading inside the returned instance until SaveAs or
                // Dispose closes it.
                var inputStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                if (inputStream.Length > Int32.MaxValue) throw new Exception("Input stream too long");
                var f = new UploadFile(Convert.ToInt32(inputStream.Length), FileUtility.GetFileName(path, true), inputStream);
                if (f._inputStream.Position > 0) f._inputStream.Position = 0;
                return f;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 基于Bytes
        /// </summary>
        public static UploadFile FromBytes(string fileName, byte[] inputBytes)
        {
            var contentLength = inputBytes.LongLength;
            if (contentLength > Int32.MaxValue) throw new Exception("Input stream too long");
            var inputStream = new MemoryStream(inputBytes);
            var f = new UploadFile(Convert.ToInt32(contentLength), fileName, inputStream);
            if (f._inputStream.Position > 0) f._inputStream.Position = 0;
            return f;
        }

        /// <summary>
        /// 将本实例存储的文件另存到指定位置
        /// </summary>
        /// <param name="fileName">文件存储位置</param>
        public void SaveAs(string fileName)
        {
            // A relative path is rejected, so the output location never depends on the process's
            // current directory.
            if (!System.IO.Path.IsPathRooted(fileName))
                throw new Exception("Save as requires rooted path");

            if (this._inputStream.Position > 0) this._inputStream.Position = 0;
            // FileMode.Create replaces any existing file. The using on _inputStream closes the
            // source once the copy is done.
            using (var fs = new FileStream(fileName, FileMode.Create))
            using (this._inputStream)
            {
                // The whole file is buffered in memory, sized from the length captured when the
                // instance was created.
                var fileData = new byte[_contentLength];
                // Read may return fewer bytes than asked for, so it is called until all are read.
                int read = 0, n;
                while (read < _contentLength && (n = this._inputStream.Read(fileData, read, _contentLength - read)) > 0)
                {
                    read += n;
                }
                fs.Write(fileData, 0, _contentLength);
                fs.Flush();
            }
        }

        public void Dispose()
        {
            try
            {
                // Any exception from Close is swallowed, so Dispose never throws, even when SaveAs
                // has already closed the stream.
                if (_inputStream != null) _inputStream.Close();
            }
            catch { }
        }
    }
}
