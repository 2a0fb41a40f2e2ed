/*
 * Connects managed handlers to a COM server's two outgoing event interfaces, one for build
 * progress and one for application changes and prompts. Each interface has a sink helper, the
 * object the server calls back on, and an event provider that holds one connection point for that
 * interface. Every handler subscription creates its own sink, registers it with Advise and keeps
 * the returned cookie; removing the handler finds that sink, unregisters it with Unadvise and
 * drops it. The connection point is looked up when the first handler is added and released when
 * the last one is removed, so that cycle can repeat any number of times.
 */
namespace VisBuildSvr {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Receives the build calls from the COM server; with ClassInterface None, COM sees only the
	/// implemented event interface and no generated class interface. Each instance carries exactly
	/// one non-null delegate, set by the provider's matching add method. The server calls every
	/// advised sink for every event, so a sink whose delegate for that event is null simply
	/// returns. Example: after adding one BuildStarting and one BuildDone handler there are two
	/// sinks, and a BuildDone call reaches both but only the second forwards it.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class BuilderEvents_SinkHelper : BuilderEvents {
		/// <summary>
		/// Connection cookie returned by Advise; the provider passes it to Unadvise to disconnect
		/// exactly this sink.
		/// </summary>
		public int m_dwCookie = 0;

		public BuilderEvents_BuildStartingEventHandler m_BuildStartingDelegate;
		public void BuildStarting() {
			// Forwards the call only when this sink was created for BuildStarting; otherwise the
			// call is ignored.
			if (m_BuildStartingDelegate != null) { m_BuildStartingDelegate(); return ; }
		}
		public BuilderEvents_BuildDoneEventHandler m_BuildDoneDelegate;
		public void BuildDone(BuildCompletionStatusEnum status) {
			if (m_BuildDoneDelegate != null) { m_BuildDoneDelegate(status); return ; }
		}
		public BuilderEvents_StepStartingEventHandler m_StepStartingDelegate;
		/// <summary>
		/// The handler receives skip by reference, so a value it assigns flows back to the server
		/// through the marshalled ref parameter.
		/// </summary>
		public void StepStarting(IStep step, ref bool skip) {
			if (m_StepStartingDelegate != null) { m_StepStartingDelegate(step, ref skip); return ; }
		}
		public BuilderEvents_StepStartedEventHandler m_StepStartedDelegate;
		public void StepStarted(IStep step) {
			if (m_StepStartedDelegate != null) { m_StepStartedDelegate(step); return ; }
		}
		public BuilderEvents_StepDoneEventHandler m_StepDoneDelegate;
		public void StepDone(IStep step) {
			if (m_StepDoneDelegate != null) { m_StepDoneDelegate(step); return ; }
		}
		public BuilderEvents_BuildMessageEventHandler m_BuildMessageDelegate;
		public void BuildMessage(string message, LogLevelEnum level) {
			if (m_BuildMessageDelegate != null) { m_BuildMessageDelegate(message, level); return ; }
		}
		/// <summary>
		/// Internal so only the provider in this assembly creates sinks; all delegates start null,
		/// so each sink ignores every event until one is assigned.
		/// </summary>
		internal BuilderEvents_SinkHelper() {
			m_BuildStartingDelegate = null;
			m_BuildDoneDelegate = null;
			m_StepStartingDelegate = null;
			m_StepStartedDelegate = null;
			m_StepDoneDelegate = null;
			m_BuildMessageDelegate = null;
		}

	}
	/// <summary>
	/// Implements the build event add and remove accessors by managing sinks on a single connection
	/// point. All accessors lock on this instance, so the sink list and the connection point are
	/// changed by one thread at a time.
	/// </summary>
	internal sealed class BuilderEvents_EventProvider : BuilderEvents_Event, IDisposable {
		/// <summary>
		/// The server object, cast once in the constructor; it is kept for the life of the provider
		/// so that Init can look the connection point up again after a full release.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
		/// <summary>
		/// Sinks in subscription order; it is null before the first add and again after the last
		/// remove, together with m_ConnectionPoint.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers = null;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;
		/// <summary>
		/// Looks up the connection point for the build event interface and starts an empty sink
		/// list. If the lookup throws, neither field is assigned, so the next add tries again.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid interfaceId;
			// The 16 bytes form the interface ID that FindConnectionPoint searches for; they must
			// match the interface the sink helper implements.
			interfaceId = new Guid(new byte[] {0xAE,0xF1,0x74,0x37,0xE3,0x96,0x1C,0x41,0xB4,0x0B,0x85,0x69,0x03,0xF7,0x20,0xD4});
			m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Gives each subscription its own sink and its own cookie, even when the same handler is
		/// added twice.
		/// </summary>
		public void add_BuildStarting(BuilderEvents_BuildStartingEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				// Initialises lazily, so no connection to the server exists until the first
				// handler of any event is added.
				if (m_ConnectionPoint == null) Init();
				BuilderEvents_SinkHelper helper;
				helper = new BuilderEvents_SinkHelper();

				int cookie = 0;
				// Advise runs before the delegate is set, so a call arriving in between finds a
				// null delegate and is ignored rather than failing. If Advise throws, the sink is
				// never recorded.
				m_ConnectionPoint.Advise(helper, out cookie);
				// Stored before the sink is listed, so any sink remove can find already has the
				// cookie Unadvise needs.
				helper.m_dwCookie = cookie;
				helper.m_BuildStartingDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Removes the first sink whose BuildStarting delegate equals the handler; delegate
		/// equality compares target and method, so a new delegate for the same method matches. A
		/// handler that was never added, or a call when the list is null, changes nothing.
		/// </summary>
		public void remove_BuildStarting(BuilderEvents_BuildStartingEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					// Count taken before removal; the loop breaks right after RemoveAt, so the
					// shifted indexes are never read.
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							BuilderEvents_SinkHelper helper = (BuilderEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_BuildStartingDelegate != null && helper.m_BuildStartingDelegate == handler) {
								// The sink is dropped from the list and then disconnected with its
								// own cookie.
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// The count was read before RemoveAt, so 1 here means the list is
								// now empty. Example: one handler added twice gives two sinks; the
								// first remove sees 2 and keeps the connection, the second sees 1
								// and releases it.
								if (numEventSinkHelpers <= 1) {
									// Releases the runtime wrapper's reference to the connection
									// point; nulling both fields lets a later add run Init again.
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								// Only one sink is removed per call, matching one add per
								// subscription.
								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Same sink-per-subscription scheme as the BuildStarting add, assigning only the BuildDone
		/// delegate.
		/// </summary>
		public void add_BuildDone(BuilderEvents_BuildDoneEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				BuilderEvents_SinkHelper helper;
				helper = new BuilderEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_BuildDoneDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Matches only sinks created for BuildDone; sinks of other events are skipped even when
		/// they share the list.
		/// </summary>
		public void remove_BuildDone(BuilderEvents_BuildDoneEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							BuilderEvents_SinkHelper helper = (BuilderEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_BuildDoneDelegate != null && helper.m_BuildDoneDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a StepStarting subscription; the handler may set skip, which is passed back to
		/// the server.
		/// </summary>
		public void add_StepStarting(BuilderEvents_StepStartingEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				BuilderEvents_SinkHelper helper;
				helper = new BuilderEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_StepStartingDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Removes one StepStarting sink; the last remove of any event, not just this one, releases
		/// the shared connection point.
		/// </summary>
		public void remove_StepStarting(BuilderEvents_StepStartingEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							BuilderEvents_SinkHelper helper = (BuilderEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_StepStartingDelegate != null && helper.m_StepStartingDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink that forwards only StepStarted.
		/// </summary>
		public void add_StepStarted(BuilderEvents_StepStartedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				BuilderEvents_SinkHelper helper;
				helper = new BuilderEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_StepStartedDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Removes the first StepStarted sink whose delegate equals the handler, disconnecting it
		/// by cookie.
		/// </summary>
		public void remove_StepStarted(BuilderEvents_StepStartedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							BuilderEvents_SinkHelper helper = (BuilderEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_StepStartedDelegate != null && helper.m_StepStartedDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink that forwards only StepDone.
		/// </summary>
		public void add_StepDone(BuilderEvents_StepDoneEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				BuilderEvents_SinkHelper helper;
				helper = new BuilderEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_StepDoneDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Removes one StepDone sink; other subscriptions keep the connection alive while the list
		/// is not empty.
		/// </summary>
		public void remove_StepDone(BuilderEvents_StepDoneEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							BuilderEvents_SinkHelper helper = (BuilderEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_StepDoneDelegate != null && helper.m_StepDoneDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink that forwards BuildMessage with its text and log level.
		/// </summary>
		public void add_BuildMessage(BuilderEvents_BuildMessageEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				BuilderEvents_SinkHelper helper;
				helper = new BuilderEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_BuildMessageDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Removes one BuildMessage sink. Example: with three sinks listed and this one at index 2,
		/// the loop reaches i = 2, removes it, sees a count of 3 and keeps the connection.
		/// </summary>
		public void remove_BuildMessage(BuilderEvents_BuildMessageEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							BuilderEvents_SinkHelper helper = (BuilderEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_BuildMessageDelegate != null && helper.m_BuildMessageDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		event BuilderEvents_BuildStartingEventHandler BuilderEvents_Event.BuildStarting { add { add_BuildStarting(value); } remove { remove_BuildStarting(value); } }
		event BuilderEvents_BuildDoneEventHandler BuilderEvents_Event.BuildDone { add { add_BuildDone(value); } remove { remove_BuildDone(value); } }
		event BuilderEvents_StepStartingEventHandler BuilderEvents_Event.StepStarting { add { add_StepStarting(value); } remove { remove_StepStarting(value); } }
		event BuilderEvents_StepStartedEventHandler BuilderEvents_Event.StepStarted { add { add_StepStarted(value); } remove { remove_StepStarted(value); } }
		event BuilderEvents_StepDoneEventHandler BuilderEvents_Event.StepDone { add { add_StepDone(value); } remove { remove_StepDone(value); } }
		event BuilderEvents_BuildMessageEventHandler BuilderEvents_Event.BuildMessage { add { add_BuildMessage(value); } remove { remove_BuildMessage(value); } }
		/// <summary>
		/// The finalization step: unadvises every sink still listed and releases the connection
		/// point, so that a later add starts afresh.
		/// </summary>
		void Cleanup() {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint != null) {
					foreach (BuilderEvents_SinkHelper helper in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Runs the finalization step for a provider that was never disposed; not once the process
		/// shuts down, when the runtime has already released its COM wrappers.
		/// </summary>
		~BuilderEvents_EventProvider() { if (!Environment.HasShutdownStarted) Cleanup(); }
		/// <summary>
		/// Casting a COM object to IConnectionPointContainer queries the server for that interface
		/// and throws InvalidCastException if it lacks it. No connection is made here; that waits
		/// for the first add.
		/// </summary>
		public BuilderEvents_EventProvider(object container) { m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container; }
		/// <summary>
		/// Runs the finalization step and then suppresses the finalizer, so that step does not run
		/// a second time.
		/// </summary>
		public void Dispose() {
			Cleanup();
			GC.SuppressFinalize(this);
		}

	}
	/// <summary>
	/// Receives the application calls from the COM server; it works like the build sink, carrying
	/// one delegate and ignoring every event it was not created for.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ApplicationEvents_SinkHelper : ApplicationEvents {
		/// <summary>
		/// Cookie from Advise, used by the application provider to Unadvise this sink.
		/// </summary>
		public int m_dwCookie = 0;

		public ApplicationEvents_ProjectModifiedEventHandler m_ProjectModifiedDelegate;
		public void ProjectModified() {
			if (m_ProjectModifiedDelegate != null) { m_ProjectModifiedDelegate(); return ; }
		}
		public ApplicationEvents_PromptMacroValueEventHandler m_PromptMacroValueDelegate;
		/// <summary>
		/// Both cancel and value are ref parameters, so the handler can refuse the prompt or supply
		/// the macro's value, and the server receives what it assigns.
		/// </summary>
		public void PromptMacroValue(string name, ref bool cancel, ref string value) {
			if (m_PromptMacroValueDelegate != null) { m_PromptMacroValueDelegate(name, ref cancel, ref value); return ; }
		}
		public ApplicationEvents_MacroModifiedEventHandler m_MacroModifiedDelegate;
		/// <summary>
		/// Passes the macro object and the kind of change to the handler unchanged.
		/// </summary>
		public void MacroModified(IMacro macro, ModificationTypeEnum modification) {
			if (m_MacroModifiedDelegate != null) { m_MacroModifiedDelegate(macro, modification); return ; }
		}
		public ApplicationEvents_ProjectSavedEventHandler m_ProjectSavedDelegate;
		public void ProjectSaved() {
			if (m_ProjectSavedDelegate != null) { m_ProjectSavedDelegate(); return ; }
		}
		public ApplicationEvents_GlobalSubroutineStepsLoadedEventHandler m_GlobalSubroutineStepsLoadedDelegate;
		public void GlobalSubroutineStepsLoaded() {
			if (m_GlobalSubroutineStepsLoadedDelegate != null) { m_GlobalSubroutineStepsLoadedDelegate(); return ; }
		}
		public ApplicationEvents_PromptPasswordEventHandler m_PromptPasswordDelegate;
		/// <summary>
		/// The handler writes the password into the ref parameter, and that value goes back to the
		/// server.
		/// </summary>
		public void PromptPassword(ref string password) {
			if (m_PromptPasswordDelegate != null) { m_PromptPasswordDelegate(ref password); return ; }
		}
		/// <summary>
		/// Starts with no delegates; the provider assigns exactly one right after Advise.
		/// </summary>
		internal ApplicationEvents_SinkHelper() {
			m_ProjectModifiedDelegate = null;
			m_PromptMacroValueDelegate = null;
			m_MacroModifiedDelegate = null;
			m_ProjectSavedDelegate = null;
			m_GlobalSubroutineStepsLoadedDelegate = null;
			m_PromptPasswordDelegate = null;
		}

	}
	/// <summary>
	/// Manages application event subscriptions on a second connection point, independent of the
	/// build provider, with the same lazy lookup, per-subscription sinks and release when the last
	/// one is removed.
	/// </summary>
	internal sealed class ApplicationEvents_EventProvider : ApplicationEvents_Event, IDisposable {
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
		private System.Collections.ArrayList m_aEventSinkHelpers = null;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;
		/// <summary>
		/// Finds the connection point for the application event interface; a failed lookup leaves
		/// both fields unset.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid interfaceId;
			// Interface ID of the application event interface; it must match the interface
			// ApplicationEvents_SinkHelper implements.
			interfaceId = new Guid(new byte[] {0x99,0x48,0x3F,0x0A,0x96,0x8D,0xCD,0x49,0x9A,0xF6,0xF9,0x46,0x85,0xC2,0xBD,0xD9});
			m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Adds a ProjectModified subscription, setting up the connection first if none is open.
		/// </summary>
		public void add_ProjectModified(ApplicationEvents_ProjectModifiedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				ApplicationEvents_SinkHelper helper;
				helper = new ApplicationEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ProjectModifiedDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Removes one ProjectModified sink; emptying the list releases the connection point.
		/// </summary>
		public void remove_ProjectModified(ApplicationEvents_ProjectModifiedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							ApplicationEvents_SinkHelper helper = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_ProjectModifiedDelegate != null && helper.m_ProjectModifiedDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink whose handler answers macro value prompts through the ref parameters.
		/// </summary>
		public void add_PromptMacroValue(ApplicationEvents_PromptMacroValueEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				ApplicationEvents_SinkHelper helper;
				helper = new ApplicationEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_PromptMacroValueDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Removes one PromptMacroValue sink; afterwards the server gets no reply from that
		/// handler.
		/// </summary>
		public void remove_PromptMacroValue(ApplicationEvents_PromptMacroValueEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							ApplicationEvents_SinkHelper helper = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_PromptMacroValueDelegate != null && helper.m_PromptMacroValueDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink that forwards MacroModified.
		/// </summary>
		public void add_MacroModified(ApplicationEvents_MacroModifiedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				ApplicationEvents_SinkHelper helper;
				helper = new ApplicationEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MacroModifiedDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Removes the first MacroModified sink whose delegate equals the handler.
		/// </summary>
		public void remove_MacroModified(ApplicationEvents_MacroModifiedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							ApplicationEvents_SinkHelper helper = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_MacroModifiedDelegate != null && helper.m_MacroModifiedDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink that forwards ProjectSaved.
		/// </summary>
		public void add_ProjectSaved(ApplicationEvents_ProjectSavedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				ApplicationEvents_SinkHelper helper;
				helper = new ApplicationEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ProjectSavedDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Removes one ProjectSaved sink, unadvising it with its cookie before any release.
		/// </summary>
		public void remove_ProjectSaved(ApplicationEvents_ProjectSavedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							ApplicationEvents_SinkHelper helper = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_ProjectSavedDelegate != null && helper.m_ProjectSavedDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink that forwards GlobalSubroutineStepsLoaded.
		/// </summary>
		public void add_GlobalSubroutineStepsLoaded(ApplicationEvents_GlobalSubroutineStepsLoadedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				ApplicationEvents_SinkHelper helper;
				helper = new ApplicationEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_GlobalSubroutineStepsLoadedDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Removes one GlobalSubroutineStepsLoaded sink; handlers for other application events keep
		/// the connection open.
		/// </summary>
		public void remove_GlobalSubroutineStepsLoaded(ApplicationEvents_GlobalSubroutineStepsLoadedEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							ApplicationEvents_SinkHelper helper = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_GlobalSubroutineStepsLoadedDelegate != null && helper.m_GlobalSubroutineStepsLoadedDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Adds a sink whose handler supplies passwords through the ref parameter.
		/// </summary>
		public void add_PromptPassword(ApplicationEvents_PromptPasswordEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null) Init();
				ApplicationEvents_SinkHelper helper;
				helper = new ApplicationEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_PromptPasswordDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally { System.Threading.Monitor.Exit(this); }

		}
		/// <summary>
		/// Removes one PromptPassword sink. Example: with this as the only sink, the count is 1, so
		/// the connection point is released and both fields become null.
		/// </summary>
		public void remove_PromptPassword(ApplicationEvents_PromptPasswordEventHandler handler) {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < numEventSinkHelpers) {
						do {
							ApplicationEvents_SinkHelper helper = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (helper.m_PromptPasswordDelegate != null && helper.m_PromptPasswordDelegate == handler) {
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (numEventSinkHelpers <= 1) {
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							} ++i;
						} while (i < numEventSinkHelpers);
					}
				}
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		event ApplicationEvents_ProjectModifiedEventHandler ApplicationEvents_Event.ProjectModified { add { add_ProjectModified(value); } remove { remove_ProjectModified(value); } }
		event ApplicationEvents_PromptMacroValueEventHandler ApplicationEvents_Event.PromptMacroValue { add { add_PromptMacroValue(value); } remove { remove_PromptMacroValue(value); } }
		event ApplicationEvents_MacroModifiedEventHandler ApplicationEvents_Event.MacroModified { add { add_MacroModified(value); } remove { remove_MacroModified(value); } }
		event ApplicationEvents_ProjectSavedEventHandler ApplicationEvents_Event.ProjectSaved { add { add_ProjectSaved(value); } remove { remove_ProjectSaved(value); } }
		event ApplicationEvents_GlobalSubroutineStepsLoadedEventHandler ApplicationEvents_Event.GlobalSubroutineStepsLoaded { add { add_GlobalSubroutineStepsLoaded(value); } remove { remove_GlobalSubroutineStepsLoaded(value); } }
		event ApplicationEvents_PromptPasswordEventHandler ApplicationEvents_Event.PromptPassword { add { add_PromptPassword(value); } remove { remove_PromptPassword(value); } }
		/// <summary>
		/// The finalization step: unadvises every sink still listed and releases the connection
		/// point, so that a later add starts afresh.
		/// </summary>
		void Cleanup() {
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint != null) {
					foreach (ApplicationEvents_SinkHelper helper in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally { System.Threading.Monitor.Exit(this); }
		}
		/// <summary>
		/// Runs the finalization step for a provider that was never disposed; not once the process
		/// shuts down, when the runtime has already released its COM wrappers.
		/// </summary>
		~ApplicationEvents_EventProvider() { if (!Environment.HasShutdownStarted) Cleanup(); }
		/// <summary>
		/// Stores the server as a connection point container; a server that lacks the interface
		/// fails here, before any subscription.
		/// </summary>
		public ApplicationEvents_EventProvider(object container) { m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container; }
		/// <summary>
		/// Runs the finalization step now and then prevents it from running again.
		/// </summary>
		public void Dispose() {
			Cleanup();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// The Guid attribute gives the enum a fixed identity in the COM type library. The members take
	/// the values 0 to 3 in order.
	/// </summary>
	[Guid("72F1551E-DC87-4F8D-9DD9-3D35AA9FDFC3")]
	public enum AppCreateContextEnum {
		vbldContextAutomation,
		vbldContextGUI,
		vbldContextCommandLine,
		/// <summary>
		/// Has the value 3, the number of members declared before it.
		/// </summary>
		vbldContextCount
	}
}
