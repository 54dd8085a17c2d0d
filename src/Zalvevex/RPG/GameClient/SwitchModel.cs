namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "switch" sheet, keyed by function id: whether the feature is switched on,
	/// the player level it opens at, the client versions it is open in and the tip key shown
	/// while it is closed.
	/// </summary>
	public class SwitchModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			// Any non-zero value turns the feature on; only 0 turns it off.
			SwitchOn = int.Parse(data[index++]) != 0;
			Level = int.Parse(data[index++]);
			Version = data[index++];
			CloseVersion = data[index++];
			Tips = data[index++];
		}

		public bool SwitchOn { get; private set; }

		/// <summary>
		/// The player level the feature opens at.
		/// </summary>
		public int Level { get; private set; }

		/// <summary>
		/// The first client version the feature is open in; "-1" for any.
		/// </summary>
		public string Version { get; private set; }

		/// <summary>
		/// The client version the feature is closed from; "-1" for never.
		/// </summary>
		public string CloseVersion { get; private set; }

		/// <summary>
		/// Localization key of the tip shown while the player's level is too low; {0} is the
		/// opening level.
		/// </summary>
		public string Tips { get; private set; }
	}
}
