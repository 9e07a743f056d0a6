/*
 * Wraps Amazon S3 calls that list a bucket's keys, read an object's size, copy an object into a
 * stream and create a pre-signed URL. Each method builds a new client in the US East 1 region from
 * the two key properties, which must be set first, and disposes that client when done. Every call
 * overwrites the shared s3 field.
 */
namespace Valvilio.Modules.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Amazon;
    using Amazon.S3;
    using Amazon.S3.Model;

#pragma warning disable CA1056
    public sealed class ValvilioAmazonS3
    {
        private IAmazonS3 s3;

        public string AWSAccessKeyId { get; set; }

        public string AWSSecretKey { get; set; }

        private IAmazonS3 CreateClient()
        {
#pragma warning disable CA2000
            return new AmazonS3Client(this.AWSAccessKeyId, this.AWSSecretKey, RegionEndpoint.USEast1);
        }

        public IEnumerable<string> ListObjects(string bucket)
        {
            // This method is an iterator, so the client is created only when enumeration starts.
            // It is disposed when enumeration ends or the enumerator is disposed.
            using (this.s3 = this.CreateClient())
            {
                var request = new ListObjectsRequest() { BucketName = bucket };
                
                var response = this.s3.ListObjects(request);
                foreach (var obj in response.S3Objects)
                {
                    yield return obj.Key;
                }
            }
        }

        public long GetObjectSize(string bucket, string key)
        {
            using (this.s3 = this.CreateClient())
            {
                // Returns the size of the first listed object whose key starts with key. When the
                // list is empty, indexing it throws.
                var request = new ListObjectsRequest() { BucketName = bucket, Prefix = key, MaxKeys = 1 };
                
                var response = this.s3.ListObjects(request);
                return response.S3Objects[0].Size;
            }
        }

        public void StreamObject(string bucket, string key, Stream output)
        {
            using (this.s3 = this.CreateClient())
            {
                var request = new GetObjectRequest() { BucketName = bucket, Key = key };
                
                // The response and its stream are both disposed after the copy. The output stream
                // is left open for the caller.
                using (var response = this.s3.GetObject(request))
                {
                    using (var stream = response.ResponseStream)
                    {
                        ValvilioWebClient.CopyStream(stream, output);
                    }
                }
            }
        }

        public string GeneratePreSignedUrl(string bucket, string key, DateTime expires)
        {
            using (this.s3 = this.CreateClient())
            {
                // Signing happens on the client from the credentials; expires sets when the URL
                // stops working.
                var request = new GetPreSignedUrlRequest() { BucketName = bucket, Key = key, Expires = expires };
                return this.s3.GetPreSignedURL(request);
            }
        }
    }
}
