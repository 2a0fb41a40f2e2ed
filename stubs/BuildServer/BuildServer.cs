/*
 * A plain stand-in of the build server, the host program that loads the interop library and the
 * plug-in; there is no COM runtime here. Its Builder and Application are connection point
 * containers with one connection point each, and connect their events as the runtime does for a
 * COM object: through the provider that [ComEventInterface] names, created with the stand-in as
 * its container.
 */
namespace BuildServer {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Text.RegularExpressions;
	using VisBuildSvr;

	/// <summary>
	/// Records each advised sink under its cookie and forgets it on Unadvise.
	/// </summary>
	public sealed class ConnectionPoint : IConnectionPoint {
		public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
		private readonly Guid m_iid;
		private readonly IConnectionPointContainer m_container;
		private int m_lastCookie = 0;

		public ConnectionPoint(Guid iid, IConnectionPointContainer container) { m_iid = iid; m_container = container; }
		public void GetConnectionInterface(out Guid pIID) { pIID = m_iid; }
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = m_container; }
		public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = ++m_lastCookie; Sinks.Add(pdwCookie, pUnkSink); }
		public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
		public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
	}

	/// <summary>
	/// A server object whose event interface is TSource and whose _Event interface is TEvent.
	/// </summary>
	public abstract class Server<TSource, TEvent> : IConnectionPointContainer, IDisposable {
		public readonly ConnectionPoint Point;
		/// <summary>
		/// How many connection point wrappers were handed out; the providers look one up on their
		/// first add and after each full release.
		/// </summary>
		public int Lookups = 0;
		protected readonly TEvent m_events;

		protected Server() {
			Point = new ConnectionPoint(typeof(TSource).GUID, this);
			ComEventInterfaceAttribute attr = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(TEvent), typeof(ComEventInterfaceAttribute));
			m_events = (TEvent)Activator.CreateInstance(attr.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

		/// <summary>
		/// Hands out the connection point as a COM wrapper, which Marshal.ReleaseComObject takes.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
			if (riid != typeof(TSource).GUID) throw new COMException("No such connection point", unchecked((int)0x80040200));
			IntPtr unknown = Marshal.GetIUnknownForObject(Point);
			try { ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, typeof(XMLLoggerClass)); }
			finally { Marshal.Release(unknown); }
			Lookups++;
		}

		/// <summary>
		/// Calls every advised sink, as the server raises an event.
		/// </summary>
		public void Raise(Action<TSource> call) {
			foreach (TSource sink in Point.Sinks.Values.ToArray()) call(sink);
		}

		/// <summary>
		/// Disposes the event provider, as the runtime does when it releases a COM object.
		/// </summary>
		public void Dispose() { ((IDisposable)m_events).Dispose(); }
	}

	/// <summary>
	/// A step of a build: its properties by name, and the custom action that runs it.
	/// </summary>
	public sealed class Step : IStep {
		public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
		public ICustomAction Action;
		public StepStatusEnum Status;

		public Step(ICustomAction action) { Action = action; }
		public object get_Property(string Name) { object value; Properties.TryGetValue(Name, out value); return value; }
	}

	public sealed class StubApplication : Server<ApplicationEvents, ApplicationEvents_Event>, VisBuildSvr.Application {
		/// <summary>
		/// Replaces each %NAME% with the macro's value; the macros are the process's environment
		/// variables. For a name it doesn't hold it raises PromptMacroValue and takes the handler's
		/// value, or leaves the reference as it was when the handler cancels.
		/// </summary>
		public string ExpandMacros(string val) {
			return Regex.Replace(val, "%([^%]+)%", match => {
				string name = match.Groups[1].Value;
				string value = Environment.GetEnvironmentVariable(name);
				if (value != null) return value;
				bool cancel = false;
				value = "";
				Raise(sink => sink.PromptMacroValue(name, ref cancel, ref value));
				return cancel ? match.Value : value;
			});
		}

		public event ApplicationEvents_ProjectModifiedEventHandler ProjectModified { add { m_events.ProjectModified += value; } remove { m_events.ProjectModified -= value; } }
		public event ApplicationEvents_PromptMacroValueEventHandler PromptMacroValue { add { m_events.PromptMacroValue += value; } remove { m_events.PromptMacroValue -= value; } }
		public event ApplicationEvents_MacroModifiedEventHandler MacroModified { add { m_events.MacroModified += value; } remove { m_events.MacroModified -= value; } }
		public event ApplicationEvents_ProjectSavedEventHandler ProjectSaved { add { m_events.ProjectSaved += value; } remove { m_events.ProjectSaved -= value; } }
		public event ApplicationEvents_GlobalSubroutineStepsLoadedEventHandler GlobalSubroutineStepsLoaded { add { m_events.GlobalSubroutineStepsLoaded += value; } remove { m_events.GlobalSubroutineStepsLoaded -= value; } }
		public event ApplicationEvents_PromptPasswordEventHandler PromptPassword { add { m_events.PromptPassword += value; } remove { m_events.PromptPassword -= value; } }
	}

	public sealed class StubBuilder : Server<BuilderEvents, BuilderEvents_Event>, VisBuildSvr.Builder {
		public StubBuilder(VisBuildSvr.Application app) { App = app; }

		public VisBuildSvr.Application App { get; private set; }

		/// <summary>
		/// Runs the steps in order, raising the build events; a step whose StepStarting handler
		/// sets skip is not run. The stand-in's completion status is the number of steps that
		/// failed, so 0 means none did.
		/// </summary>
		public BuildCompletionStatusEnum Build(params Step[] steps) {
			int failed = 0;
			Raise(sink => sink.BuildStarting());
			foreach (Step step in steps) {
				bool skip = false;
				Raise(sink => sink.StepStarting(step, ref skip));
				if (skip) continue;
				Raise(sink => sink.StepStarted(step));
				step.Status = step.Action.BuildStep(this, step);
				if (step.Status == StepStatusEnum.seFailed) failed++;
				Raise(sink => sink.StepDone(step));
			}
			BuildCompletionStatusEnum status = (BuildCompletionStatusEnum)failed;
			Raise(sink => sink.BuildDone(status));
			return status;
		}

		public StepStatusEnum LogMessageEx(StepStatusEnum Status, string message, bool appendCrLf = true) {
			return LogMessage2(message, LogLevelEnum.vbldLogLevelDetailed, Status, appendCrLf);
		}

		public StepStatusEnum LogMessage2(string message, LogLevelEnum level = LogLevelEnum.vbldLogLevelDetailed, StepStatusEnum Status = StepStatusEnum.vbldStepStatSucceeded, bool appendCrLf = true) {
			Raise(sink => sink.BuildMessage(message, level));
			return Status;
		}

		public event BuilderEvents_BuildStartingEventHandler BuildStarting { add { m_events.BuildStarting += value; } remove { m_events.BuildStarting -= value; } }
		public event BuilderEvents_BuildDoneEventHandler BuildDone { add { m_events.BuildDone += value; } remove { m_events.BuildDone -= value; } }
		public event BuilderEvents_StepStartingEventHandler StepStarting { add { m_events.StepStarting += value; } remove { m_events.StepStarting -= value; } }
		public event BuilderEvents_StepStartedEventHandler StepStarted { add { m_events.StepStarted += value; } remove { m_events.StepStarted -= value; } }
		public event BuilderEvents_StepDoneEventHandler StepDone { add { m_events.StepDone += value; } remove { m_events.StepDone -= value; } }
		public event BuilderEvents_BuildMessageEventHandler BuildMessage { add { m_events.BuildMessage += value; } remove { m_events.BuildMessage -= value; } }
	}
}
