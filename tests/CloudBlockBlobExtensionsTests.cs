/*
 * Runs Azurite on a free loopback port, with its storage kept in the test folder. It round-trips
 * content through a blob container twice: once as a byte array and once through files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    public class CloudBlockBlobExtensionsTests : TestEnvironment
    {
        [Fact]
        public void ContentRoundTripsThroughBlobStorage()
        {
            // The {0} in the argument string becomes the chosen port. Keeping the data under
            // Folder lets the base class delete it after the using block stops the server.
            using (var azurite = new LocalServer("node_modules/azurite/dist/src/blob/main.js",
                "--blobHost 127.0.0.1 --blobPort {0} --silent --skipApiVersionCheck --location \"" + Folder + "\""))
            {
                // Azurite takes the development storage account's name and key.
                CloudBlobContainer container = new CloudStorageAccount(CloudStorageAccount.DevelopmentStorageAccount.Credentials,
                        new Uri("http://127.0.0.1:" + azurite.Port + "/devstoreaccount1"), null, null, null)
                    .CreateCloudBlobClient()
                    .GetContainerReference("configuration");
                // Each run starts with empty storage, so the container must exist before any blob
                // is written.
                container.CreateIfNotExists();
                byte[] content = Encoding.UTF8.GetBytes("brivodex blob content");

                CloudBlockBlob arrayBlob = container.GetBlockBlobReference("array.bin");
                arrayBlob.UploadByteArray(content);
                // A fresh reference to the same name shows the bytes came back from storage, not
                // from the uploading object.
                Assert.Equal(content, container.GetBlockBlobReference("array.bin").DownloadByteArray());

                string uploaded = WriteFile("upload.txt", "brivodex file content");
                string downloaded = Path.Combine(Folder, "download.txt");
                // A read-only file; the tests run as root, whom only the immutable attribute stops from writing.
                Process.Start("chattr", "+i \"" + uploaded + "\"").WaitForExit();
                try
                {
                    container.GetBlockBlobReference("file.txt").UploadFile(uploaded);
                }
                finally
                {
                    // The attribute is cleared even if the upload throws; otherwise the folder
                    // could not be deleted when the test ends.
                    Process.Start("chattr", "-i \"" + uploaded + "\"").WaitForExit();
                }
                container.GetBlockBlobReference("file.txt").DownloadToFile(downloaded);
                Assert.Equal("brivodex file content", File.ReadAllText(downloaded));
            }
        }
    }
}
