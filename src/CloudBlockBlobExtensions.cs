/*
 * Extension methods that move a block blob's contents to and from byte arrays or local files,
 * wrapping each in a stream and using the blob's synchronous stream upload and download calls.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System.IO;

    using Microsoft.WindowsAzure.Storage.Blob;

    public static class CloudBlockBlobExtensions
    {
        public static void UploadByteArray(this CloudBlockBlob blob, byte[] array)
        {
            using (var stream = new MemoryStream(array))
            {
                blob.UploadFromStream(stream);
                stream.Close();
            }
        }

        public static void UploadFile(this CloudBlockBlob blob, string filename)
        {
            // FileMode.Open makes a missing file throw instead of creating an empty one.
            using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                blob.UploadFromStream(stream);
                stream.Close();
            }
        }

        public static byte[] DownloadByteArray(this CloudBlockBlob blob)
        {
            byte[] result;
            using (var stream = new MemoryStream())
            {
                blob.DownloadToStream(stream);
                // ToArray copies only the bytes written, so the array's length equals the
                // downloaded size.
                result = stream.ToArray();
                stream.Close();
            }

            return result;
        }

        public static void DownloadToFile(this CloudBlockBlob blob, string filename)
        {
            // FileMode.Create replaces any existing file at this path.
            using (var stream = new FileStream(filename, FileMode.Create))
            {
                blob.DownloadToStream(stream);
                stream.Close();
            }
        }
    }
}
