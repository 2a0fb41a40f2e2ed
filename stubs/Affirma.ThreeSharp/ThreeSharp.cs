/*
 * A small working replacement of the Affirma.ThreeSharp library, which no registry serves: only the
 * members that the S3 steps call, handing the S3 work on to the AWSSDK.S3 package.
 */
using System;
using System.IO;
using System.Net;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Affirma.ThreeSharp.Model;

namespace Affirma.ThreeSharp
{
    /// <summary>
    /// SUBDOMAIN puts the bucket in the host name.
    /// </summary>
    public enum CallingFormat
    {
        SUBDOMAIN
    }

    public class ThreeSharpConfig
    {
        public string AwsAccessKeyID;
        public string AwsSecretAccessKey;
        public int ConnectionLimit;
        /// <summary>
        /// False sends the requests over plain HTTP.
        /// </summary>
        public bool IsSecure;
        public CallingFormat Format;
    }

    public interface IThreeSharp
    {
        BucketListResponse BucketList(BucketListRequest request);
        ObjectAddResponse ObjectAdd(ObjectAddRequest request);
        ObjectGetResponse ObjectGet(ObjectGetRequest request);
        ObjectDeleteResponse ObjectDelete(ObjectDeleteRequest request);
    }
}

namespace Affirma.ThreeSharp.Model
{
    public abstract class Request : IDisposable
    {
        internal readonly string BucketName;
        internal readonly string Key;
        public string Method;
        public readonly WebHeaderCollection Headers = new WebHeaderCollection();
        /// <summary>
        /// Unused: the SDK follows S3's redirects itself.
        /// </summary>
        public string RedirectUrl;

        protected Request(string bucketName, string key) { BucketName = bucketName; Key = key; }
        public virtual void Dispose() { }
    }

    public abstract class Response : IDisposable
    {
        public HttpStatusCode StatusCode;
        /// <summary>
        /// Stays empty: the SDK follows S3's redirects itself, so no Location comes back.
        /// </summary>
        public readonly WebHeaderCollection Headers = new WebHeaderCollection();

        public virtual void Dispose() { }
    }

    public class BucketListRequest : Request
    {
        public BucketListRequest(string bucketName) : base(bucketName, null) { }
    }

    public class BucketListResponse : Response { }

    public class ObjectAddRequest : Request
    {
        internal Stream Stream;

        public ObjectAddRequest(string bucketName, string key) : base(bucketName, key) { }
        public void LoadStreamWithFile(string path) { Stream = File.OpenRead(path); }
        public override void Dispose() { if (Stream != null) Stream.Dispose(); }
    }

    public class ObjectAddResponse : Response { }

    public class ObjectGetRequest : Request
    {
        public ObjectGetRequest(string bucketName, string key) : base(bucketName, key) { }
    }

    public class ObjectGetResponse : Response
    {
        internal GetObjectResponse Object;

        public void StreamResponseToFile(string path)
        {
            using (FileStream file = File.Create(path)) Object.ResponseStream.CopyTo(file);
        }
        public override void Dispose() { Object.Dispose(); }
    }

    public class ObjectDeleteRequest : Request
    {
        public ObjectDeleteRequest(string bucketName, string key) : base(bucketName, key) { }
    }

    public class ObjectDeleteResponse : Response { }
}

namespace Affirma.ThreeSharp.Query
{
    /// <summary>
    /// Sends each request through an S3 client; an error from S3 is thrown as the client's exception.
    /// </summary>
    public class ThreeSharpQuery : IThreeSharp
    {
        private readonly AmazonS3Client client;

        public ThreeSharpQuery(ThreeSharpConfig config)
        {
            AmazonS3Config s3Config = new AmazonS3Config
            {
                RegionEndpoint = RegionEndpoint.USEast1,
                ConnectionLimit = config.ConnectionLimit,
                UseHttp = !config.IsSecure,
                ForcePathStyle = config.Format != CallingFormat.SUBDOMAIN
            };
            client = new AmazonS3Client(new BasicAWSCredentials(config.AwsAccessKeyID, config.AwsSecretAccessKey), s3Config);
        }

        public BucketListResponse BucketList(BucketListRequest request)
        {
            ListObjectsV2Response response = client.ListObjectsV2(new ListObjectsV2Request { BucketName = request.BucketName });
            return new BucketListResponse { StatusCode = response.HttpStatusCode };
        }

        public ObjectAddResponse ObjectAdd(ObjectAddRequest request)
        {
            PutObjectResponse response = client.PutObject(new PutObjectRequest
            {
                BucketName = request.BucketName,
                Key = request.Key,
                InputStream = request.Stream,
                CannedACL = S3CannedACL.FindValue(request.Headers["x-amz-acl"])
            });
            return new ObjectAddResponse { StatusCode = response.HttpStatusCode };
        }

        public ObjectGetResponse ObjectGet(ObjectGetRequest request)
        {
            GetObjectResponse response = client.GetObject(request.BucketName, request.Key);
            return new ObjectGetResponse { StatusCode = response.HttpStatusCode, Object = response };
        }

        public ObjectDeleteResponse ObjectDelete(ObjectDeleteRequest request)
        {
            DeleteObjectResponse response = client.DeleteObject(request.BucketName, request.Key);
            return new ObjectDeleteResponse { StatusCode = response.HttpStatusCode };
        }
    }
}
