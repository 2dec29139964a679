/*
 * Wraps an options set that the host's frame manager returns for a pool and name; Find gives null
 * when the host has none, so callers must check for it.
 */
using CADDYFRAMELib;

namespace XCADdy
{
	public class WrapOptions
	{
		private ICADdyOptions _options;

		private WrapOptions(ICADdyOptions options)
		{
			_options = options;
		}

		public static WrapOptions Find(string pool, string optionsName)
		{
			ICADdyOptions options = CADdy.FrameManager.GetOptions(pool, optionsName);
			return options == null ? null : new WrapOptions(options);
		}

		public object getValue(string name)
		{
			return _options.GetValue(name);
		}

		public void setValue(string name, object value)
		{
			_options.SetValue(name, value);
		}
	}
}
