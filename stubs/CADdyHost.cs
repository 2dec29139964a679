// Host stand-in: a plain stand-in for the CAD program, which isn't rebuilt here. It creates every add-in
// class of this assembly by its ProgId, connects it and runs the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CADDYFRAMELib;
using CADDYLib;
using CADDYUILib;
using XCADdy;

namespace CADdyHost
{
	public class Host : ICADdy, ICADdyFrameManager, ICADdyUIManager
	{
		private SynchronizationContext _context = new WindowsFormsSynchronizationContext();
		private Dictionary<string, ICADdyCommandPool> _pools = new Dictionary<string, ICADdyCommandPool>();
		private Dictionary<string, string> _messages = new Dictionary<string, string>();
		private Dictionary<string, Options> _options = new Dictionary<string, Options>();
		private List<string> _parameters = new List<string>();

		public static void Main(string[] args)
		{
			CADdy._eDebug = Array.IndexOf(args, "-debug") >= 0;
			Host host = new Host();
			new Thread(() =>
			{
				for (string line; (line = Console.ReadLine()) != null; )
					host._context.Send(_ => host.ExecuteCommand(line), null);
				host._context.Send(_ => Environment.Exit(0), null);
			}) { IsBackground = true }.Start();
			Application.Run();
		}

		public Host()
		{
			foreach (Type type in typeof(Host).Assembly.GetTypes())
				if (type.IsDefined(typeof(ProgIdAttribute), false))
					((ICADdyAddIn)Activator.CreateInstance(type)).Connect(this);
		}

		public string ExeDirectory => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		public ICADdyFrameManager FrameManager => this;
		public ICADdyUIManager UIManager => this;

		public void ExecuteCommand(string pcCommand)
		{
			Console.WriteLine("> " + pcCommand);
			Match m = Regex.Match(pcCommand, @"^\s*\.(\w+)\.(\w+)\s*(.*)$");
			ICADdyCommandPool pool;
			int cmd;
			if (m.Success && _pools.TryGetValue(m.Groups[1].Value, out pool) && (cmd = pool.FindCommand(m.Groups[2].Value)) >= 0)
			{
				_parameters.Add(m.Groups[3].Value);
				int result = pool.Execute(cmd, _parameters.Count - 1);
				_parameters.RemoveAt(_parameters.Count - 1);
				if (result != 0)
					Console.WriteLine("= " + result);
			}
			else
				Error("unknown command " + pcCommand);
		}

		// runs once the current command is done
		public void SendCommand(string pcCommand) => _context.Post(_ => ExecuteCommand(pcCommand), null);
		public void AddCommandPool(ICADdyCommandPool pPool) => _pools[pPool.Name] = pPool;
		public string GetParameters(int data) => _parameters[data];
		public void AddMessage(string pcPool, string pcName, string pcText) => _messages[pcPool + "." + pcName] = pcText;
		public string GetMessage(string pcPool, string pcName) => _messages.TryGetValue(pcPool + "." + pcName, out string text) ? text : null;
		public void Error(string pcText) => Console.WriteLine("Error: " + pcText);
		public void Information(string pcText) => Console.WriteLine("Information: " + pcText);

		public ICADdyOptions GetOptions(string pcPool, string pcName)
		{
			string key = pcPool + "." + pcName;
			if (_pools.ContainsKey(pcPool) && !_options.ContainsKey(key))
				_options[key] = new Options();
			return _options.ContainsKey(key) ? _options[key] : null;
		}

		private class Options : Dictionary<string, object>, ICADdyOptions
		{
			public object GetValue(string pcName) => TryGetValue(pcName, out object value) ? value : null;
			public void SetValue(string pcName, object value) => this[pcName] = value;
		}
	}
}
