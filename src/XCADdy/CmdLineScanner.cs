/*
 * Reads a command's parameter string from the frame manager and splits it into listed options,
 * each with an optional value, plus one angle-bracketed argument. Scan must run before the
 * getters.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace XCADdy
{
	// Parameters are options (-name), each optionally followed by a value, and one <argument>.
	public class CmdLineScanner
	{
		private List<string> _options;
		private Dictionary<string, string> _given = new Dictionary<string, string>();
		private string _argument;
		private string _error;

		public CmdLineScanner(string options)
		{
			_options = new List<string>(options.Split(' '));
		}

		// true where the parameters hold an option that isn't in the list
		public bool Scan(int data)
		{
			string option = null;
			foreach (Match m in Regex.Matches(CADdy.FrameManager.GetParameters(data), @"<([^>]*)>|\S+"))
			{
				if (m.Groups[1].Success)
					_argument = m.Groups[1].Value;
				else if (m.Value.StartsWith("-"))
				{
					if (!_options.Contains(m.Value))
					{
						_error = "unknown option " + m.Value;
						return true;
					}
					// A later plain token becomes this option's value, and a further one
					// overwrites it.
					_given[option = m.Value] = null;
				}
				else if (option != null)
					_given[option] = m.Value;
			}
			return false;
		}

		public bool checkOption(string option)
		{
			return _given.ContainsKey(option);
		}

		public string getOption(string option)
		{
			string value;
			// The result is null both for an absent option and for one given without a value.
			// checkOption tells these apart.
			_given.TryGetValue(option, out value);
			return value;
		}

		public string getArgument()
		{
			return _argument;
		}

		public override string ToString()
		{
			// This is null unless Scan returned true.
			return _error;
		}
	}
}
