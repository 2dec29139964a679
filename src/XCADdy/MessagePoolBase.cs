/*
 * Copies each entry of one section of AddIns\Messages.ini, beside the host exe, into the host's
 * messages under this pool's name.
 */
namespace XCADdy
{
	public class MessagePoolBase
	{
		private string _name;

		public MessagePoolBase(string name)
		{
			_name = name;
		}

		public void AddCommandMessages(string pool)
		{
			foreach (var message in IniFile.GetIniSection(CADdy.TheCADdy.ExeDirectory + "AddIns\\Messages.ini", pool))
				CADdy.FrameManager.AddMessage(_name, message.Key, message.Value);
		}
	}
}
