/*
 * Packs one payload (a string, stream or byte array) into an in-memory zip archive with one entry,
 * and unpacks archives from a file, byte array or stream back into bytes. Every Zip overload ends
 * in Zip(byte[], string, string): strings become UTF-8 bytes, streams are first drained by
 * StreamToBytes, and GetCombinedFileName picks the entry name. Every UnZip overload ends in
 * UnZip(Stream, List<string>), which walks the entries and records their names. Inputs are
 * consumed: streams passed to Zip or UnZip are closed, and byte arrays passed to them are zeroed
 * once the work is done.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace Thesis.Utility.Common
{
    /// <summary>
    /// zip压缩类
    /// </summary>
    public class ZipUtility
    {
        /// <summary>       
        /// 从流里读取出字节流       
        /// </summary>       
        public static byte[] ReadToBuffer(System.IO.Stream stream, int BufferLen)
        {
            // A non-positive length falls back to 0x8000 bytes. The value only sets the starting
            // capacity, because the buffer doubles as needed.
            if (BufferLen < 1) { BufferLen = 0x8000; } //redefine if bulk is too small    
            byte[] buffer = new byte[BufferLen];
            int offset = 0;
            int actuallyRead;
            // Read may return fewer bytes than requested, so the loop keeps filling the space
            // after offset until a read returns 0.
            while ((actuallyRead = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += actuallyRead;
                if (offset == buffer.Length)
                { //enlarge    
                    // When the buffer is exactly full, one byte is probed before growing. A stream
                    // that ends exactly at capacity then returns the full buffer without doubling.
                    // Example: with capacity 4 and a 6-byte stream, the first read fills 4 bytes,
                    // the probe gets byte 5, the buffer becomes 8 with offset 5, the next read
                    // adds 1 byte, and 6 bytes are returned.
                    int oneMoreByte = stream.ReadByte();
                    if (oneMoreByte == -1) { return buffer; }
                    //There are more bytes; enlarge and continue reading    
                    byte[] biggerBuffer = new byte[buffer.Length * 2];
                    Array.Copy(buffer, biggerBuffer, buffer.Length);
                    // The probed byte has already been taken from the stream, so it must be stored
                    // here or it would be lost; offset then moves past it.
                    biggerBuffer[offset] = (byte)oneMoreByte;
                    buffer = biggerBuffer;
                    offset++;
                }
            }
            // Trims the unused tail so the result length equals the number of bytes actually read.
            byte[] ret = new byte[offset];
            Array.Copy(buffer, ret, offset);
            return ret;
        }


        /// <summary>
        /// Drains the stream from its current position into an array in 32 KB chunks. The stream is
        /// then closed in every case, including when a read throws, so the caller cannot reuse it.
        /// </summary>
        public static byte[] StreamToBytes(Stream stream)
        {
            try
            {
                byte[] bytes = new byte[32768];
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    int numBytesRead;
                    while ((numBytesRead = stream.Read(bytes, 0, bytes.Length)) > 0)
                    {
                        memoryStream.Write(bytes, 0, numBytesRead);
                    }

                    return memoryStream.ToArray();
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }


        /// <summary>
        /// 二进制对象转流对象
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Stream BytesToStream(byte[] bytes)
        {
            // The MemoryStream wraps the given array rather than a copy, so later changes to the
            // array show through the stream.
            Stream stream = new MemoryStream(bytes);

            return stream;
        }

        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="extention"></param>
        /// <returns></returns>
        private static string GetCombinedFileName(string fileName, string extention)
        {
            string combinedFileName = fileName;
            if (string.IsNullOrEmpty(combinedFileName))
            {
                // With no name given, the current local time down to sub-second digits becomes the
                // entry name.
                combinedFileName = DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            }

            FileInfo fileInfo = new FileInfo(combinedFileName);
            // FileInfo is used only to parse the extension. The extension is appended only when
            // the name has none, and its leading dot is dropped so either form works: data with
            // .xml or xml gives data.xml, while data.txt with xml stays data.txt.
            if (string.IsNullOrEmpty(fileInfo.Extension) && !string.IsNullOrEmpty(extention))
            {
                return combinedFileName + "." + extention.TrimStart('.');
            }
            else
            {
                return combinedFileName;
            }
        }


        /// <summary>
        /// 把字符串压缩成zip格式的二进制对象
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public static byte[] Zip(string xmlString)
        {
            return Zip(xmlString, string.Empty,string.Empty);
        }


        public static byte[] Zip(string xmlString, string extention)
        {
            return Zip(xmlString, string.Empty, extention);
        }

        /// <summary>
        /// 把字符串压缩成zip格式的二进制对象
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public static byte[] Zip(string xmlString,string fileName,string extention)
        {
            string combinedFileName = GetCombinedFileName(fileName, extention);
            // The string is encoded as UTF-8, so the bytes that UnZip returns must be decoded as
            // UTF-8.
            byte[] buffer = Encoding.UTF8.GetBytes(xmlString);

            // The already-combined name is passed on, and the inner call combines it again with an
            // empty extension, which leaves it unchanged.
            return Zip(buffer, combinedFileName);
        }




        /// <summary>
        /// 把流对象压缩成zip格式的二进制对象
        /// </summary>
        /// <param name="sourceStream"></param>
        /// <returns></returns>
        public static byte[] Zip(Stream sourceStream)
        {
            return Zip(sourceStream, string.Empty,string.Empty);
        }


        public static byte[] Zip(Stream sourceStream,string fileName)
        {
            return Zip(sourceStream, fileName, string.Empty);
        }

        /// <summary>
        /// 把流对象压缩成zip格式的二进制对象
        /// </summary>
        /// <param name="sourceStream"></param>
        /// <returns></returns>
        public static byte[] Zip(Stream sourceStream, string fileName,string extention)
        {
            // StreamToBytes closes sourceStream after reading it.
            byte[] sourceBytes = StreamToBytes(sourceStream);

            return Zip(sourceBytes, fileName,extention);
        }

        /// <summary>
        /// 把字节数组压缩成zip格式的二进制对象
        /// </summary>
        /// <param name="sourceBytes"></param>
        /// <returns></returns>
        public static byte[] Zip(byte[] sourceBytes)
        {
            return Zip(sourceBytes, string.Empty,string.Empty);
        }


        /// <summary>
        /// 把字节数组压缩成zip格式的二进制对象
        /// </summary>
        /// <param name="sourceBytes"></param>
        /// <returns></returns>
        public static byte[] Zip(byte[] sourceBytes,string fileName)
        {
            return Zip(sourceBytes,fileName, string.Empty);
        }


        /// <summary>
        /// 把字节数组压缩成zip格式的二进制对象
        /// </summary>
        /// <param name="sourceBytes"></param>
        /// <returns></returns>
        public static byte[] Zip(byte[] sourceBytes,string fileName,string extention)
        {
            byte[] bytes = null;

            MemoryStream memoryStream = null;
            ZipOutputStream zipOutStream = null;
            try
            {
                // Size and CRC-32 are computed up front and set on the entry before PutNextEntry,
                // so the entry header carries them.
                Crc32 crc = new Crc32();
                memoryStream = new MemoryStream();
                zipOutStream = new ZipOutputStream(memoryStream);
                zipOutStream.SetLevel(9);  // 最高压缩级别
             

                // A null or empty fileName gets a timestamp name here, so the entry name is never
                // empty.
                fileName=GetCombinedFileName(fileName, extention);

                //文件名

                ZipEntry entry = new ZipEntry(fileName);
                entry.DateTime = DateTime.Now;

                entry.Size = sourceBytes.Length;

                crc.Reset();
                crc.Update(sourceBytes);
                entry.Crc = crc.Value;

                zipOutStream.PutNextEntry(entry);
                zipOutStream.Write(sourceBytes, 0, sourceBytes.Length);

                // Finish writes the central directory that makes the archive readable.
                // MemoryStream.ToArray still works after Close, so the bytes remain available
                // below.
                zipOutStream.Finish();
                zipOutStream.Close();

                bytes = memoryStream.ToArray();
            }
            catch 
            {
                throw;
            }
            finally
            {
                if (zipOutStream != null)
                {
                    zipOutStream.Close();
                    zipOutStream = null;
                }

                if (memoryStream != null)
                {
                    memoryStream.Close();
                    memoryStream = null;
                }

                // Zeroes the caller's array, since arrays are passed by reference: after Zip
                // returns, the input array holds only zeros. Setting the parameter to null affects
                // only the local variable.
                if (sourceBytes != null)
                {

                    Array.Clear(sourceBytes, 0, sourceBytes.Length);
                    sourceBytes = null;
                }
            }


            return bytes;
        }


        /// <summary>
        /// 把zip格式的文件解压
        /// </summary>
        /// <param name="zipFileName"></param>
        /// <returns></returns>
        public static byte[] UnZip(string zipFileName)
        {
            // The FileStream opened here is closed by the inner UnZip in its finally block.
            return UnZip(System.IO.File.OpenRead(zipFileName));
        }


        public static byte[] UnZip(byte[] b)
        {
            return UnZip(b, null);
        }


        /// <summary>
        /// Returns the first entry's name through fileName, or an empty string when the archive has
        /// no entries. The bytes come from the inner call, which keeps only the last entry's
        /// contents.
        /// </summary>
        public static byte[] UnZip(byte[] b, out string fileName)
        {
            fileName = string.Empty;

            List<string> fileNames = new List<string>();
            byte[] sourceBytes = UnZip(b, fileNames);

            if (fileNames.Count > 0)
            {
                fileName = fileNames[0];
            }

            return sourceBytes;
        }


        /// <summary>
        /// The input array is zeroed after decompressing, and also when decompression throws.
        /// BytesToStream wraps b rather than copying it, and the clearing runs in finally, after
        /// the using block has closed the stream.
        /// </summary>
        public static byte[] UnZip(byte[] b, List<string> fileNames)
        {
            try
            {
                using (System.IO.Stream stream = BytesToStream(b))
                {
                    byte[] sourceBytes = UnZip(stream, fileNames);

                    return sourceBytes;
                }
            }
            finally
            {
                if (b != null)
                {
                    Array.Clear(b, 0, b.Length);
                    b = null;
                }
            }
        }


        /// <summary>
        /// 把zip格式的流解压
        /// </summary>
        /// <param name="sourceStream"></param>
        /// <returns></returns>
        public static byte[] UnZip(Stream sourceStream)
        {
            return UnZip(sourceStream, null);
        }


        public static byte[] UnZip(Stream sourceStream, List<string> fileNames)
        {
            // A supplied list is cleared first, so it ends up holding only this archive's entry
            // names, in archive order.
            if (fileNames == null)
            {
                fileNames = new List<string>();
            }
            else
            {  
                fileNames.Clear();
            }

            Stream fs = sourceStream;
   


            ZipInputStream zipStream = null;
            byte[] bytes = null;
            try
            {
              
                zipStream = new ZipInputStream(fs);

                ZipEntry entry;
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    fileNames.Add(entry.Name);

                    // Each entry overwrites bytes, so the method returns only the last entry's
                    // contents, or null if the archive has no entries. The array is sized from
                    // zipStream.Length.
                    bytes = new byte[zipStream.Length];
                    // Read may return fewer bytes than asked for, so it is called until the entry is read.
                    int read = 0, n;
                    // The loop stops when the array is full or when the entry ends early; if it
                    // ends early, the rest of the array stays zero.
                    while (read < bytes.Length && (n = zipStream.Read(bytes, read, bytes.Length - read)) > 0)
                    {
                        read += n;
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (zipStream != null)
                {
                    zipStream.Close();
                    zipStream = null;
                }


                // fs and sourceStream are the same object, so the caller's stream is closed here
                // whether or not unzipping succeeds.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

                if (sourceStream != null)
                {
                    sourceStream.Close();
                    sourceStream = null;
                }
            }

            return bytes;
        }
    }
}
