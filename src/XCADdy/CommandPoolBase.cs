/*
 * Command pool that the host finds by name; a command's number is its registration index in two
 * parallel lists, one of names and one of handlers.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CADDYFRAMELib;

namespace XCADdy
{
	[ComVisible(true)]
	public class CommandPoolBase : ICADdyCommandPool
	{
		public delegate int FuncExecute(int cmd, int data, string command);

		private string _name;
		private List<string> _commands = new List<string>();
		private List<FuncExecute> _funcs = new List<FuncExecute>();

		public CommandPoolBase(string name, object owner)
		{
			_name = name;
		}

		public string Name { get { return _name; } }

		public void rAddCommand(string name, tagCMDFLAG flags, FuncExecute func)
		{
			_commands.Add(name);
			_funcs.Add(func);
		}

		public int FindCommand(string pcCommand)
		{
			// Gives -1 for an unknown name; with duplicate names the first one wins.
			return _commands.IndexOf(pcCommand);
		}

		public int Execute(int cmd, int data)
		{
			return _funcs[cmd](cmd, data, _commands[cmd]);
		}
	}
}
