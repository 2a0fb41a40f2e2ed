/*
 * The example host: does the build server's part for one step of the S3 plug-in and no more.
 *   mono Example.exe ACTION_CLASS_FULL_NAME name=value ...
 * A value that is a whole number is given to the step as an int, as the server keeps numeric
 * properties. Exits 0 only when the step succeeded.
 */
using System;
using System.Reflection;
using BuildServer;
using VisBuildSvr;

static class Program
{
	static int Main(string[] args)
	{
		StubApplication app = new StubApplication();
		StubBuilder builder = new StubBuilder(app);
		app.PromptMacroValue += (string name, ref bool cancel, ref string value) =>
		{
			Console.Write("PromptMacroValue {0} (an empty answer cancels): ", name);
			string answer = Console.ReadLine();
			if (string.IsNullOrEmpty(answer)) cancel = true; else value = answer;
		};
		builder.BuildStarting += () => Console.WriteLine("BuildStarting");
		builder.StepStarting += (IStep step, ref bool skip) => Console.WriteLine("StepStarting");
		builder.StepStarted += step => Console.WriteLine("StepStarted");
		builder.BuildMessage += (message, level) => Console.WriteLine("BuildMessage [{0}] {1}", level, message);
		builder.StepDone += step => Console.WriteLine("StepDone");
		builder.BuildDone += status => Console.WriteLine("BuildDone {0}", (int)status);

		// As the server's CreateObject does: the class of the plug-in whose full name fits.
		Step run = new Step((ICustomAction)Assembly.Load("comveltaTecVisualBuildS3Actions").CreateInstance(args[0]));
		for (int i = 1; i < args.Length; i++)
		{
			string[] property = args[i].Split(new[] { '=' }, 2);
			int number;
			run.Properties[property[0]] = int.TryParse(property[1], out number) ? (object)number : property[1];
		}
		builder.Build(run);
		builder.Dispose();
		app.Dispose();
		Console.WriteLine("Step status: {0}", run.Status);
		return run.Status == StepStatusEnum.seSuccess ? 0 : 1;
	}
}
