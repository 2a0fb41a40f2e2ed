/*
 * Three COM-visible build-step actions let the build host upload a local file to an S3 bucket,
 * download an object to a local file, or delete an object. Each BuildStep reads the step's
 * properties and expands macros through the builder. It fails the step with a logged message when
 * a required value is empty. Otherwise it builds a ThreeSharp config and query service, stores
 * them in the instance fields, and calls its private helper. Each helper first sends a HEAD
 * bucket-list request. When that returns a temporary redirect, the Location header plus the object
 * key becomes the redirect URL for the real request. Any exception is logged with its stack trace
 * and returned as a failed step status.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using VisBuildSvr;
using Affirma.ThreeSharp;
using Affirma.ThreeSharp.Model;
using Affirma.ThreeSharp.Query;

namespace com.veltaTec.VisualBuild.S3.Actions
{
	#region S3 Upload
	/// <summary>
	/// The fixed GUID is the class's COM identity for the host, so changing it gives the host a
	/// different class.
	/// </summary>
	[Guid("EF0ACDB5-DE1D-413a-8BE1-880C9A3CEB4E")]
	[ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(VisBuildSvr.ICustomAction))]
    public class S3Upload : VisBuildSvr.ICustomAction
	{
		/// <summary>
		/// Both fields are rebuilt on every BuildStep call, and UploadFile relies on service having
		/// been set just before it runs.
		/// </summary>
		private ThreeSharpConfig config;
		private IThreeSharp service;
		
      /// <summary>
      /// Returns seSuccess only when UploadFile returns without throwing; an empty required value
      /// or any exception returns seFailed.
      /// </summary>
      public VisBuildSvr.StepStatusEnum BuildStep(Builder Builder, IStep step)        
      {
			
			try
			{
				//Get the properties
				string AccessKeyID = step.get_Property("accessKeyID") as string;
				string SecretAccessKey = step.get_Property("secretAccessKey") as string;
				string LocalPath = step.get_Property("source") as string;
				string S3Path = step.get_Property("destination") as string;
 				string S3Bucket = step.get_Property("bucket") as string;

				// The secure option is an integer where 1 turns SSL off; a missing property or any
				// other value keeps SSL on.
				object secure = step.get_Property("secure");
				bool useSSL = true;
				if(secure != null && (int)secure == 1)
				{
					useSSL = false;
				}

				// Maps the integer permission option to the canned ACL string later sent as
				// x-amz-acl, e.g. 2 gives "public-read-write"; a missing or unknown value falls
				// back to "private".
				object permission = step.get_Property("permission");
				string s3Permission = "private";
				if(permission != null)
				{
					switch((int)permission)
					{
						case 0: // private
							s3Permission = "private";
							break;
						case 1: // public
							s3Permission = "public-read";
							break;
						case 2: // read-write
							s3Permission = "public-read-write";
							break;
						case 3: // authenitcated-read
							s3Permission = "authenticated-read";
							break;
						default: // catch all -> default to private permission
							s3Permission = "private";
							break;
					}
				}
		
				// Macros are expanded before the empty checks, so a value that expands to an empty
				// string still fails the step.
				AccessKeyID = Builder.App.ExpandMacros(AccessKeyID);
				SecretAccessKey = Builder.App.ExpandMacros(SecretAccessKey);
				LocalPath = Builder.App.ExpandMacros(LocalPath);
				S3Path = Builder.App.ExpandMacros(S3Path);
				S3Bucket = Builder.App.ExpandMacros(S3Bucket);

				// Checks run in this order, so only the first missing value is reported: key ID,
				// secret key, source, destination, then bucket.
				if (AccessKeyID == String.Empty) 
				{ 
					Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Access Key ID", true);
				    return StepStatusEnum.seFailed; 
				}
          
				if (SecretAccessKey == String.Empty) 
				 {
					Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Secret Access Key", true);
				   return StepStatusEnum.seFailed;
				 }
          
				if (LocalPath == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Local Source File Path", true); return StepStatusEnum.seFailed; }
				if (S3Path == String.Empty)	  {  Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Destination Path", true); return StepStatusEnum.seFailed; }
				if (S3Bucket == String.Empty) {  Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Bucket", true); return StepStatusEnum.seFailed; }
				     
				Builder.LogMessage2(string.Format("[Amazon S3 Upload] Uploading File ({0}) to S3 Bucket ({1}) at ({2}) [ACL={3}] ", LocalPath, S3Bucket, S3Path, s3Permission), LogLevelEnum.llInformation, StepStatusEnum.seInProgress, true);

				//  setup simple storage service connection
				this.config = new ThreeSharpConfig();
				config.AwsAccessKeyID = AccessKeyID;
				config.AwsSecretAccessKey = SecretAccessKey;
				config.ConnectionLimit = 40; // default is 2 -- max number of connections per host, max conncurrent connections
				config.IsSecure = useSSL;
				config.Format = CallingFormat.SUBDOMAIN;

				// The service holds this config, and the helper call that follows signs and sends
				// every request through it.
				service = new ThreeSharpQuery(this.config);

				// Runs inside the try, so a file or HTTP error thrown by the upload is caught
				// below and turned into a failed step.
				UploadFile(S3Bucket, LocalPath, S3Path, s3Permission);
				
			}
			catch(Exception e)
			{
				// The short message goes with the failed status, and the full exception text
				// follows at error level for diagnosis.
				Builder.LogMessageEx(StepStatusEnum.seFailed, e.Message, true);
				Builder.LogMessage2(String.Format("[Amazon S3 Upload] EXCEPTION STACK TRACE:\n {0}) ", e.ToString()), LogLevelEnum.llError, StepStatusEnum.seFailed, true);
				return StepStatusEnum.seFailed;
			}
						
			return VisBuildSvr.StepStatusEnum.seSuccess;
		}

		#region File Upload

		/// <summary>
		/// Spaces in the destination key become underscores in both the redirect URL and the object
		/// key, e.g. "builds/my app.zip" is stored as "builds/my_app.zip".
		/// </summary>
		private void UploadFile(string bucketName, string source, string destination, string permission)
		{
			string redirectUrl = null;
         // The HEAD probe serves only to discover a redirect; any status other than 307 leaves
         // redirectUrl null.
         using(BucketListRequest request = new BucketListRequest(bucketName))
         {
            request.Method = "HEAD";
            using(BucketListResponse response = this.service.BucketList(request))
               if((response.StatusCode == HttpStatusCode.TemporaryRedirect))
               {
                  // The key is appended directly to the Location value, with nothing added between
                  // them.
                  redirectUrl = response.Headers["Location"].ToString() + destination.Replace(' ', '_');
               }
         }
            
         // upload a file
         using(ObjectAddRequest request = new ObjectAddRequest(bucketName, destination.Replace(' ', '_')))
         {
				// The ACL header is set before the file stream is loaded into the request.
				request.Headers.Add("x-amz-acl", permission);
            request.LoadStreamWithFile(source);
            if(redirectUrl != null)
               request.RedirectUrl = redirectUrl;
            // The response is disposed unread, so the upload counts as successful whenever no
            // exception is thrown.
            using(ObjectAddResponse response = this.service.ObjectAdd(request))
            {
            }
         }
		}

		#endregion

	}
	#endregion S3 Upload

	#region S3 Download
	/// <summary>
	/// This class has its own GUID, separate from the upload and delete actions.
	/// </summary>
	[Guid("51E34A29-7D5A-4334-8928-A7851B941606")]
	[ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(VisBuildSvr.ICustomAction))]
    public class S3Download : VisBuildSvr.ICustomAction
	{
		private ThreeSharpConfig config;
	    private IThreeSharp service;
		
		/// <summary>
		/// Here "source" is the S3 key and "destination" is the local path, the reverse of the
		/// upload action's meaning.
		/// </summary>
		public VisBuildSvr.StepStatusEnum BuildStep(Builder Builder, IStep step)        
		{

			try
			{
				//Get the properties
				string AccessKeyID = step.get_Property("accessKeyID") as string;
				string SecretAccessKey = step.get_Property("secretAccessKey") as string;
				string S3Path = step.get_Property("source") as string;
				string LocalPath = step.get_Property("destination") as string;
				string S3Bucket = step.get_Property("bucket") as string;

				// The same integer option as in upload: 1 disables SSL and anything else keeps it.
				object secure = step.get_Property("secure");
				bool useSSL = true;
				if(secure != null && (int)secure == 1)
				{
					useSSL = false;
				}
				
				// Expanded before validation, as in upload, so macros that resolve to empty are
				// caught by the checks below.
				AccessKeyID = Builder.App.ExpandMacros(AccessKeyID);
				SecretAccessKey = Builder.App.ExpandMacros(SecretAccessKey);
				S3Path = Builder.App.ExpandMacros(S3Path);
				LocalPath = Builder.App.ExpandMacros(LocalPath);
				S3Bucket = Builder.App.ExpandMacros(S3Bucket);

				if (AccessKeyID == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Access Key ID", true); 
					return StepStatusEnum.seFailed; }
          
				if (SecretAccessKey == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Secret Access Key", true); 
					return StepStatusEnum.seFailed; }
          
				if (S3Path == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Source File Path", true); return StepStatusEnum.seFailed; }
				if (LocalPath == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Local Destination Path", true); return StepStatusEnum.seFailed; }
				if (S3Bucket == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Bucket", true); return StepStatusEnum.seFailed; }
				        
				// The log names the key, the bucket and the local target before any network call
				// is made.
				Builder.LogMessage2(string.Format("[Amazon S3 Download] Downloading File ({0}) from S3 Bucket ({1}) saving to ({2})", S3Path, S3Bucket, LocalPath), LogLevelEnum.llInformation, StepStatusEnum.seInProgress, true);

				//	setup simple storage service connection
				this.config = new ThreeSharpConfig();
				config.AwsAccessKeyID = AccessKeyID;
				config.AwsSecretAccessKey = SecretAccessKey;
				config.ConnectionLimit = 40; // default is 2 -- max number of connections per host, max conncurrent connections
				config.IsSecure = useSSL;
				config.Format = CallingFormat.SUBDOMAIN;

				service = new ThreeSharpQuery(this.config);

				// Exceptions from the probe, the GET or the local file write all end up in the
				// catch below.
				DownloadFile(S3Bucket, S3Path, LocalPath);
			}
			catch(Exception e)
			{
				Builder.LogMessageEx(StepStatusEnum.seFailed, e.Message, true);
				Builder.LogMessage2(String.Format("[Amazon S3 Download] EXCEPTION STACK TRACE:\n {0}) ", e.ToString()), LogLevelEnum.llError, StepStatusEnum.seFailed, true);
				return StepStatusEnum.seFailed;
			}
            
			return VisBuildSvr.StepStatusEnum.seSuccess;
		}

		#region File Download

		/// <summary>
		/// Unlike the upload helper, the key is used exactly as given, with no space replacement.
		/// </summary>
		private void DownloadFile(string bucketName, string source, string destination)
		{
         string redirectUrl = null;

			using(BucketListRequest request = new BucketListRequest(bucketName))
			{
			    request.Method = "HEAD";
			    using(BucketListResponse response = this.service.BucketList(request))
					if((response.StatusCode == HttpStatusCode.TemporaryRedirect))
					{
						// The redirect target is the Location value followed directly by the
						// unchanged key.
						redirectUrl = response.Headers["Location"].ToString() + source;
					}
			}
            
         // download a file
			using(ObjectGetRequest request = new ObjectGetRequest(bucketName, source))
			{
				// Set even when null, in which case no redirect was seen during the probe.
				request.RedirectUrl = redirectUrl;
				using(ObjectGetResponse response = service.ObjectGet(request))
				{
					// if the file already exits -- ovewrite it
					if(File.Exists(destination)) File.Delete(destination);

					// Any existing file was removed just above, so the response is always written
					// to a fresh file at this path.
					response.StreamResponseToFile(destination);
				}
			}
		}

		#endregion
		
	}
	#endregion S3 Download

	#region S3 Delete
	[Guid("2FD91E34-4AFE-4cb7-858D-4BF692409DEE")]
	[ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(VisBuildSvr.ICustomAction))]
    public class S3Delete : VisBuildSvr.ICustomAction
	{
		private ThreeSharpConfig config;
	    private IThreeSharp service;
		
		/// <summary>
		/// Needs only a "target" key and a bucket; no local path is read for a delete.
		/// </summary>
		public VisBuildSvr.StepStatusEnum BuildStep(Builder Builder, IStep step)        
		{

			try
			{
				//Get the properties
				string AccessKeyID = step.get_Property("accessKeyID") as string;
				string SecretAccessKey = step.get_Property("secretAccessKey") as string;
				string S3Path = step.get_Property("target") as string;
				string S3Bucket = step.get_Property("bucket") as string;

				object secure = step.get_Property("secure");
				bool useSSL = true;
				// The same SSL rule as the other actions: the value 1 turns secure connections
				// off.
				if(secure != null && (int)secure == 1)
				{
					useSSL = false;
				}

				AccessKeyID = Builder.App.ExpandMacros(AccessKeyID);
				SecretAccessKey = Builder.App.ExpandMacros(SecretAccessKey);
				S3Path = Builder.App.ExpandMacros(S3Path);
				S3Bucket = Builder.App.ExpandMacros(S3Bucket);

				if (AccessKeyID == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Access Key ID", true); 
					return StepStatusEnum.seFailed; }
          
				if (SecretAccessKey == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Secret Access Key", true); 
					return StepStatusEnum.seFailed; }
          
				// Validation order is key ID, secret key, target, then bucket, and only the first
				// failure is logged.
				if (S3Path == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Target Path", true); return StepStatusEnum.seFailed; }
				if (S3Bucket == String.Empty) { Builder.LogMessageEx(StepStatusEnum.seFailed, "Missing Amazon S3 Bucket", true); return StepStatusEnum.seFailed; }
				        
				Builder.LogMessage2(string.Format("[Amazon S3 Delete] Delete File/Object ({0}) from S3 Bucket ({1})", S3Path, S3Bucket), LogLevelEnum.llInformation, StepStatusEnum.seInProgress, true);
     
				//	setup simple storage service connection
				this.config = new ThreeSharpConfig();
				config.AwsAccessKeyID = AccessKeyID;
				config.AwsSecretAccessKey = SecretAccessKey;
				config.ConnectionLimit = 40; // default is 2 -- max number of connections per host, max conncurrent connections
				config.IsSecure = useSSL;
				config.Format = CallingFormat.SUBDOMAIN;

				service = new ThreeSharpQuery(this.config);

				// Runs inside the try, so a failing delete request is reported as a failed step
				// rather than thrown to the host.
				DeleteObject(S3Bucket, S3Path);
			}
			catch(Exception e)
			{
				Builder.LogMessageEx(StepStatusEnum.seFailed, e.Message, true);
				Builder.LogMessage2(String.Format("[Amazon S3 Delete] EXCEPTION STACK TRACE:\n {0}) ", e.ToString()), LogLevelEnum.llError, StepStatusEnum.seFailed, true);
				return StepStatusEnum.seFailed;
			}
            
			return VisBuildSvr.StepStatusEnum.seSuccess;
		}

		#region Delete Object

		/// <summary>
		/// Uses the same redirect probe as the other helpers, and the key is used unchanged.
		/// </summary>
		private void DeleteObject(string bucketName, string objectKey)
		{
			string redirectUrl = null;
			using(BucketListRequest request = new BucketListRequest(bucketName))
      {
         request.Method = "HEAD";
         using(BucketListResponse response = this.service.BucketList(request))
				if((response.StatusCode == HttpStatusCode.TemporaryRedirect))
				{
					// Appends the key directly to the Location header to form the redirect target.
					redirectUrl = response.Headers["Location"].ToString() + objectKey;
				}
      }
        
			// delete an object
      using(ObjectDeleteRequest request = new ObjectDeleteRequest(bucketName, objectKey))
      {
			request.RedirectUrl = redirectUrl;
			// The response is disposed unread, so a failure shows up only as an exception caught
			// in BuildStep.
			using(ObjectDeleteResponse response = service.ObjectDelete(request))
            {
            }
		}
        }
		
	  #endregion

    }
	#endregion S3 Delete
}
