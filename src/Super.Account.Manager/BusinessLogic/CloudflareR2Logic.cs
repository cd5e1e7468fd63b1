using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Amazon.S3;
using Amazon.S3.Model;

namespace Super.Account.Manager.BusinessLogic
{
    /// <summary>
    /// Off-site copy of backups in Cloudflare R2 (S3 API). Endpoint, bucket and keys come from the
    /// appSettings R2ServiceUrl, R2BucketName, R2AccessKey, R2SecretKey.
    /// </summary>
    public static class CloudflareR2Logic
    {
        /// <summary>
        /// The object key is folderName/file name, so a second upload of a file with the same name
        /// to the same folder replaces the stored object. The duration covers client setup as well
        /// as the upload.
        /// </summary>
        public static CloudflareR2UploadInfo UploadFileToServer(string folderName, string filePath)
        {
            var settings = ConfigurationManager.AppSettings;
            var serviceUrl = settings["R2ServiceUrl"];
            var bucketName = settings["R2BucketName"];
            var key = $"{folderName}/{Path.GetFileName(filePath)}";
            var watch = Stopwatch.StartNew();
            // Path-style addressing keeps the bucket in the URL path, the same shape as
            // DownloadLink below. R2 takes "auto" as the signing region.
            var config = new AmazonS3Config { ServiceURL = serviceUrl, ForcePathStyle = true, AuthenticationRegion = "auto" };
            using (var client = new AmazonS3Client(settings["R2AccessKey"], settings["R2SecretKey"], config))
            {
                // R2 does not take the SDK's streaming aws-chunked upload: the payload is signed whole.
                client.PutObjectAsync(new PutObjectRequest { BucketName = bucketName, Key = key, FilePath = filePath, UseChunkEncoding = false }).GetAwaiter().GetResult();
            }
            watch.Stop();
            // FileSize is kibibytes with up to two decimals, e.g. 1536 bytes gives "1.5 KB". The
            // decimal separator follows the current culture.
            return new CloudflareR2UploadInfo
            {
                DownloadLink = $"{serviceUrl.TrimEnd('/')}/{bucketName}/{key}",
                DurationSeconds = watch.Elapsed.TotalSeconds,
                FileSize = $"{new FileInfo(filePath).Length / 1024.0:0.##} KB"
            };
        }
    }

    public class CloudflareR2UploadInfo
    {
        public string DownloadLink { get; set; }
        public double DurationSeconds { get; set; }
        public string FileSize { get; set; }
    }
}
