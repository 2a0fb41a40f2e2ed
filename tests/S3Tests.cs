/*
 * Integration tests that run the S3Upload, S3Download and S3Delete actions as build steps through
 * a stub host, then check the outcome with a direct SDK client against the same server. xUnit
 * builds a new instance for each test, so every test gets its own bucket and temp file, and its
 * own list of captured build messages. Run is the single path into the actions: it sets default
 * properties, overlays the test's pairs, builds the step and returns its status. Each test then
 * checks the status, the bucket's keys or contents, the local file, and the exact messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using BuildServer;
using com.veltaTec.VisualBuild.S3.Actions;
using VisBuildSvr;
using Xunit;

// Runs against moto_server, reached through the http_proxy that the README's test command sets.
public class S3Tests : IDisposable
{
	// moto closes each connection after its answer, but Mono, through a proxy, reads only
	// Proxy-Connection and would send the next request on the closed one: ask for no keep-alive.
	class NoKeepAlive : IWebRequestCreate
	{
		public WebRequest Create(Uri uri)
		{
			// HttpWebRequest is built through its non-public Uri constructor. Once this creator is
			// registered for "http:", every plain-HTTP request made through WebRequest.Create
			// passes through here.
			HttpWebRequest request = (HttpWebRequest)Activator.CreateInstance(typeof(HttpWebRequest), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { uri }, null);
			request.KeepAlive = false;
			return request;
		}
	}

	/// <summary>
	/// Registration runs once for the type, before any test instance exists, so it is in place
	/// before the first request.
	/// </summary>
	static S3Tests() { WebRequest.RegisterPrefix("http:", new NoKeepAlive()); }

	/// <summary>
	/// The client is shared by all tests. UseHttp keeps it on plain HTTP, which the proxy route
	/// depends on.
	/// </summary>
	static readonly AmazonS3Client s3 = new AmazonS3Client(new BasicAWSCredentials("test", "test"), new AmazonS3Config { RegionEndpoint = RegionEndpoint.USEast1, UseHttp = true });

	/// <summary>
	/// Format "N" gives 32 hex digits with no dashes, which keeps the name valid as a bucket name.
	/// A fresh name per instance stops tests from seeing each other's objects.
	/// </summary>
	readonly string bucket = "bucket-" + Guid.NewGuid().ToString("N");
	/// <summary>
	/// GetTempFileName creates an empty file and returns its path. Dispose deletes it.
	/// </summary>
	readonly string local = Path.GetTempFileName();
	/// <summary>
	/// Only the message text is kept, in the order the build sends it. The level is dropped.
	/// </summary>
	readonly List<string> messages = new List<string>();
	readonly StubBuilder builder = new StubBuilder(new StubApplication());

	public S3Tests()
	{
		s3.PutBucket(bucket);
		builder.BuildMessage += (message, level) => messages.Add(message);
	}

	public void Dispose()
	{
		builder.Dispose();
		File.Delete(local);
	}

	void Put(string key, string content) { s3.PutObject(new PutObjectRequest { BucketName = bucket, Key = key, ContentBody = content }); }

	string Get(string key)
	{
		using (GetObjectResponse response = s3.GetObject(bucket, key))
		using (StreamReader reader = new StreamReader(response.ResponseStream)) return reader.ReadToEnd();
	}

	/// <summary>
	/// ListObjectsV2 returns keys in lexicographic order, from a single unpaged call.
	/// </summary>
	string[] Keys() { return s3.ListObjectsV2(new ListObjectsV2Request { BucketName = bucket }).S3Objects.Select(o => o.Key).ToArray(); }

	// Creates the action by its class's full name, as the host does, and runs it as one step.
	StepStatusEnum Run(string action, params object[] properties)
	{
		// Properties come in name/value pairs that are applied after the defaults, so a pair such
		// as "secure", 0 overrides them. An odd count throws on properties[i + 1].
		Step step = new Step((ICustomAction)typeof(S3Upload).Assembly.CreateInstance("com.veltaTec.VisualBuild.S3.Actions." + action));
		step.Properties["accessKeyID"] = "test";
		step.Properties["secretAccessKey"] = "test";
		step.Properties["bucket"] = bucket;
		step.Properties["secure"] = 1;
		for (int i = 0; i < properties.Length; i += 2) step.Properties[(string)properties[i]] = properties[i + 1];
		builder.Build(step);
		return step.Status;
	}

	[Fact]
	public void UploadPutsTheFileUnderTheKeyWithTheChosenAcl()
	{
		File.WriteAllText(local, "uploaded");
		Assert.Equal(StepStatusEnum.seSuccess, Run("S3Upload", "source", local, "destination", "builds/my file.txt", "permission", 1));

		// The destination had a space, and the upload stores the key with an underscore in its
		// place. Permission 1 yields a public-read grant for AllUsers.
		Assert.Equal("uploaded", Get("builds/my_file.txt"));
		Assert.Contains(s3.GetACL(new GetACLRequest { BucketName = bucket, Key = "builds/my_file.txt" }).AccessControlList.Grants, grant => grant.Grantee.URI == "http://acs.amazonaws.com/groups/global/AllUsers" && grant.Permission == S3Permission.READ);
		Assert.StartsWith("[Amazon S3 Upload] Uploading File", Assert.Single(messages));
	}

	[Fact]
	public void DownloadWritesTheObjectToTheLocalFile()
	{
		Put("builds/app.zip", "downloaded");
		// Deleting the file first means the action itself must create it.
		File.Delete(local);
		Assert.Equal(StepStatusEnum.seSuccess, Run("S3Download", "source", "builds/app.zip", "destination", local));
		Assert.Equal("downloaded", File.ReadAllText(local));
		Assert.StartsWith("[Amazon S3 Download] Downloading File", Assert.Single(messages));
	}

	[Fact]
	public void DeleteRemovesTheObject()
	{
		Put("builds/old.zip", "old");
		Put("builds/keep.zip", "keep");
		Assert.Equal(StepStatusEnum.seSuccess, Run("S3Delete", "target", "builds/old.zip"));
		Assert.Equal(new[] { "builds/keep.zip" }, Keys());
		Assert.StartsWith("[Amazon S3 Delete] Delete File/Object", Assert.Single(messages));
	}

	[Theory]
	[InlineData("S3Upload", "accessKeyID", "Missing Amazon S3 Access Key ID")]
	[InlineData("S3Upload", "destination", "Missing Amazon S3 Destination Path")]
	[InlineData("S3Download", "source", "Missing Amazon S3 Source File Path")]
	[InlineData("S3Download", "destination", "Missing Local Destination Path")]
	[InlineData("S3Delete", "target", "Missing Amazon S3 Target Path")]
	[InlineData("S3Delete", "bucket", "Missing Amazon S3 Bucket")]
	public void AnEmptyFieldFailsTheStepAndSendsNothing(string action, string empty, string message)
	{
		Put("keep.txt", "keep");
		File.WriteAllText(local, "local");
		// Every case sets source, destination and target for any action. The pair named by empty
		// then clears one of them. For example, S3Delete with "bucket" blanks the bucket that Run
		// set.
		Assert.Equal(StepStatusEnum.seFailed, Run(action, "source", action == "S3Upload" ? local : "keep.txt", "destination", action == "S3Upload" ? "new.txt" : local, "target", "keep.txt", empty, ""));
		Assert.Equal(new[] { message }, messages);
		Assert.Equal(new[] { "keep.txt" }, Keys());
		Assert.Equal("local", File.ReadAllText(local));
	}

	[Fact]
	public void EachStepExpandsMacrosInItsFields()
	{
		Environment.SetEnvironmentVariable("S3TESTS_FOLDER", "release 1");
		Environment.SetEnvironmentVariable("S3TESTS_LOCAL", local);
		File.WriteAllText(local, "expanded");
		Assert.Equal(StepStatusEnum.seSuccess, Run("S3Upload", "source", "%S3TESTS_LOCAL%", "destination", "%S3TESTS_FOLDER%/app.zip"));
		// "%S3TESTS_FOLDER%/app.zip" expands to "release 1/app.zip", and the upload stores it as
		// "release_1/app.zip".
		Assert.Equal("expanded", Get("release_1/app.zip"));

		// Download and delete use the expanded key with its space kept. That is why the delete
		// leaves only the underscored upload behind.
		Put("release 1/app.zip", "downloaded");
		Assert.Equal(StepStatusEnum.seSuccess, Run("S3Download", "source", "%S3TESTS_FOLDER%/app.zip", "destination", "%S3TESTS_LOCAL%"));
		Assert.Equal("downloaded", File.ReadAllText(local));

		Assert.Equal(StepStatusEnum.seSuccess, Run("S3Delete", "target", "%S3TESTS_FOLDER%/app.zip"));
		Assert.Equal(new[] { "release_1/app.zip" }, Keys());
	}

	[Fact]
	public void APermissionLeavesTheUploadOnHttps()
	{
		File.WriteAllText(local, "private");
		// This overrides the secure value of 1 that Run sets. The status is not checked.
		Run("S3Upload", "source", local, "destination", "private.txt", "permission", 0, "secure", 0);
		// moto, behind the proxy, answers plain HTTP alone: nothing may have reached it.
		Assert.Empty(Keys());
	}

	[Fact]
	public void AMissingBucketFailsTheStepWithTheServersMessage()
	{
		Assert.Equal(StepStatusEnum.seFailed, Run("S3Delete", "target", "keep.txt", "bucket", "no-such-bucket-" + bucket));
		// messages[0] is not checked. The server's error text comes second and the stack trace
		// third.
		Assert.Equal("The specified bucket does not exist", messages[1]);
		Assert.StartsWith("[Amazon S3 Delete] EXCEPTION STACK TRACE:\n Amazon.S3.AmazonS3Exception", messages[2]);
	}

	[Fact]
	public void DownloadOverwritesAnExistingLocalFile()
	{
		Put("short.txt", "new");
		// The old text is longer, so a write that did not truncate would leave "newonger old
		// content".
		File.WriteAllText(local, "a longer old content");
		Assert.Equal(StepStatusEnum.seSuccess, Run("S3Download", "source", "short.txt", "destination", local));
		Assert.Equal("new", File.ReadAllText(local));
	}
}
