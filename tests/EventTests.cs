/*
 * Tests how handlers on the interop event interfaces of a stub Builder and Application behave.
 * Each handler should be advised as a sink on the server's connection point, run when the server
 * raises the event, and pass ref values back. Every test gets a fresh StubApplication and
 * StubBuilder, and Dispose disposes both event providers. Server.Lookups counts how often a
 * provider fetched the connection point, and Point.Sinks shows what is still advised. The last
 * test uses bare Container servers and garbage collection to check what a provider nobody disposes
 * does.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using BuildServer;
using VisBuildSvr;
using Xunit;

public class EventTests : IDisposable
{
	class LoggingAction : ICustomAction
	{
		public StepStatusEnum BuildStep(Builder Builder, IStep step)
		{
			// LogMessage2 raises BuildMessage and returns the status it is given. Each step this
			// action runs therefore reports its "text" at llError and ends seFailed, which
			// StubBuilder.Build counts as one failure.
			return Builder.LogMessage2((string)step.get_Property("text"), LogLevelEnum.llError, StepStatusEnum.seFailed, true);
		}
	}

	// A server that holds its connection point but not the providers connected to it, so that
	// a provider nobody disposes can be collected. It keeps the wrapper it hands out: Mono would
	// otherwise release that wrapper in no fixed order with the provider's finalizer.
	class Container : IConnectionPointContainer
	{
		/// <summary>
		/// FindConnectionPoint below ignores the requested IID, so any provider gets this point
		/// whatever its Guid.
		/// </summary>
		public readonly ConnectionPoint Point = new ConnectionPoint(Guid.Empty, null);
		object wrapper;

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

		/// <summary>
		/// Wraps the point as an XMLLoggerClass COM object, as Server.FindConnectionPoint does, but
		/// without counting lookups.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			IntPtr unknown = Marshal.GetIUnknownForObject(Point);
			ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, typeof(XMLLoggerClass));
			Marshal.Release(unknown);
			wrapper = ppCP;
		}
	}

	readonly List<string> seen = new List<string>();
	readonly StubApplication app = new StubApplication();
	readonly StubBuilder server;
	/// <summary>
	/// The same server seen as the interop Builder interface; the tests add and remove handlers
	/// through it.
	/// </summary>
	readonly Builder builder;

	public EventTests()
	{
		server = new StubBuilder(app);
		builder = server;
	}

	/// <summary>
	/// Disposing each server disposes its event provider, which the tests expect to unadvise
	/// whatever is still connected.
	/// </summary>
	public void Dispose()
	{
		server.Dispose();
		app.Dispose();
	}

	void Started(IStep step) { seen.Add("StepStarted"); }
	void Starting() { seen.Add("BuildStarting"); }

	Step NewStep(string text)
	{
		Step step = new Step(new LoggingAction());
		step.Properties["text"] = text;
		return step;
	}

	[Fact]
	public void BuildEventsReachTheirHandlersAndSkipFlowsBack()
	{
		builder.BuildStarting += () => seen.Add("BuildStarting");
		// Sets skip only for the step named "skip me", so that step gets StepStarting and nothing
		// after it.
		builder.StepStarting += (IStep step, ref bool skip) => { seen.Add("StepStarting " + step.get_Property("text")); skip = step.get_Property("text").Equals("skip me"); };
		builder.StepStarted += Started;
		builder.StepDone += step => seen.Add("StepDone " + ((Step)step).Status);
		builder.BuildMessage += (message, level) => seen.Add(level + " " + message);
		builder.BuildDone += status => seen.Add("BuildDone " + (int)status);

		// The first step is skipped and the second logs "hello" and fails. That makes failed = 1,
		// so Build returns and reports status 1.
		BuildCompletionStatusEnum result = server.Build(NewStep("skip me"), NewStep("hello"));

		Assert.Equal(new[] { "BuildStarting", "StepStarting skip me", "StepStarting hello", "StepStarted", "llError hello", "StepDone seFailed", "BuildDone 1" }, seen);
		Assert.Equal(1, (int)result);
		// One sink per handler: six handlers on six events give six advised sinks.
		Assert.Equal(6, server.Point.Sinks.Count);
	}

	[Fact]
	public void ApplicationEventsReachTheirHandlersAndRefValuesFlowBack()
	{
		ApplicationEvents_Event events = app;
		events.ProjectModified += () => seen.Add("ProjectModified");
		// Sets value for every prompt but cancels only the second name. ExpandMacros therefore
		// keeps "given" for the first and leaves %NO_SUCH_MACRO_2% as it was.
		events.PromptMacroValue += (string name, ref bool cancel, ref string value) => { seen.Add("PromptMacroValue " + name); value = "given"; cancel = name == "NO_SUCH_MACRO_2"; };
		events.MacroModified += (macro, modification) => seen.Add("MacroModified " + (int)modification);
		events.ProjectSaved += () => seen.Add("ProjectSaved");
		events.GlobalSubroutineStepsLoaded += () => seen.Add("GlobalSubroutineStepsLoaded");
		events.PromptPassword += (ref string password) => { seen.Add("PromptPassword " + password); password = "secret"; };

		// Holds only while neither name is an environment variable, since ExpandMacros prompts
		// only for names it can't find there.
		Assert.Equal("given and %NO_SUCH_MACRO_2%", app.ExpandMacros("%NO_SUCH_MACRO_1% and %NO_SUCH_MACRO_2%"));
		string password = "old";
		// Raised through Raise directly, as StubApplication has no method that raises these. The
		// password goes in as "old", and the handler's "secret" must come back through the ref.
		app.Raise(sink => { sink.ProjectModified(); sink.MacroModified(null, (ModificationTypeEnum)2); sink.ProjectSaved(); sink.GlobalSubroutineStepsLoaded(); sink.PromptPassword(ref password); });

		Assert.Equal("secret", password);
		Assert.Equal(new[] { "PromptMacroValue NO_SUCH_MACRO_1", "PromptMacroValue NO_SUCH_MACRO_2", "ProjectModified", "MacroModified 2", "ProjectSaved", "GlobalSubroutineStepsLoaded", "PromptPassword old" }, seen);
	}

	[Fact]
	public void TheSameHandlerAddedTwiceNeedsTwoRemoves()
	{
		builder.StepStarted += Started;
		builder.StepStarted += Started;
		// Two adds made two sinks and one remove drops just one, so the build still sees one
		// StepStarted.
		builder.StepStarted -= Started;
		server.Build(NewStep("x"));
		Assert.Equal(new[] { "StepStarted" }, seen);

		// This remove takes the last sink: the build records nothing and Sinks ends empty.
		builder.StepStarted -= Started;
		server.Build(NewStep("x"));
		Assert.Single(seen);
		Assert.Empty(server.Point.Sinks);
	}

	[Fact]
	public void RemovingAHandlerNeverAddedChangesNothing()
	{
		// Removing before any add must neither throw nor fetch the connection point. Lookups ends
		// at 1, counted by the BuildStarting add alone.
		builder.StepStarted -= Started;
		builder.BuildStarting += Starting;
		builder.StepStarted -= Started;
		// A fresh lambda equals no added handler, and StepStarting has none.
		builder.StepStarting -= (IStep step, ref bool skip) => { };
		// With no steps, Build raises only BuildStarting and BuildDone.
		server.Build();
		Assert.Equal(new[] { "BuildStarting" }, seen);
		Assert.Equal(1, server.Lookups);
	}

	[Fact]
	public void TheLastRemoveReleasesTheConnectionPointAndALaterAddConnectsAgain()
	{
		builder.StepStarted += Started;
		builder.BuildStarting += Starting;
		builder.StepStarted -= Started;
		builder.StepStarted += Started;
		// While BuildStarting keeps a sink connected, removing and re-adding StepStarted reuses
		// the point already fetched: one lookup.
		Assert.Equal(1, server.Lookups);

		builder.BuildStarting -= Starting;
		builder.StepStarted -= Started;
		Assert.Empty(server.Point.Sinks);

		// After the last remove the provider let go of the point, so this add fetches it again and
		// Lookups becomes 2.
		builder.StepStarted += Started;
		server.Build(NewStep("x"));
		Assert.Equal(new[] { "StepStarted" }, seen);
		Assert.Equal(2, server.Lookups);
	}

	[Fact]
	public void DisposeUnadvisesEverySinkAndALaterAddStartsAfresh()
	{
		builder.StepStarted += Started;
		builder.StepStarted += Started;
		builder.BuildStarting += Starting;
		// Unadvises all three sinks, two of which carry the same handler.
		server.Dispose();
		Assert.Empty(server.Point.Sinks);
		server.Build(NewStep("x"));
		Assert.Empty(seen);

		// The disposed provider still accepts a handler and connects anew, costing a second
		// lookup.
		builder.StepStarted += Started;
		server.Build(NewStep("x"));
		Assert.Equal(new[] { "StepStarted" }, seen);
		Assert.Equal(2, server.Lookups);
	}

	/// <summary>
	/// Creates the event provider that [ComEventInterface] names on the given interface, with
	/// container as its connection point container, as Server's constructor does. The binding flags
	/// admit a non-public constructor.
	/// </summary>
	static object Provider(Type events, Container container)
	{
		Type provider = ((ComEventInterfaceAttribute)Attribute.GetCustomAttribute(events, typeof(ComEventInterfaceAttribute))).EventProvider;
		return Activator.CreateInstance(provider, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { container }, null);
	}

	/// <summary>
	/// Not inlined, so no reference to either provider outlives this call in the test's frame, and
	/// both can be collected.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void SubscribeAndForget(Container builder, Container app)
	{
		((BuilderEvents_Event)Provider(typeof(BuilderEvents_Event), builder)).BuildStarting += () => { };
		((ApplicationEvents_Event)Provider(typeof(ApplicationEvents_Event), app)).ProjectSaved += () => { };
	}

	[Fact]
	public void AProviderCollectedWithoutDisposeUnadvisesItsSinks()
	{
		Container builder = new Container(), app = new Container();
		SubscribeAndForget(builder, app);
		// Confirms the add reached the point before the providers become unreachable.
		Assert.Single(builder.Point.Sinks);
		// Collection timing isn't fixed, so this runs up to ten rounds of collection and
		// finalizers, stopping once both points are empty.
		for (int i = 0; i < 10 && builder.Point.Sinks.Count + app.Point.Sinks.Count > 0; i++)
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
		// Passes only if each provider's finalizer unadvised its sink.
		Assert.Empty(builder.Point.Sinks);
		Assert.Empty(app.Point.Sinks);
	}
}
