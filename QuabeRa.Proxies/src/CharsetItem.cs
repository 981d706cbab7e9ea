namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the class CkCharset
	/// </summary>
	public class CharsetItem
	{
		#region Variables

		Chilkat.Charset charset;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CharsetItem class.
		/// </summary>
		public CharsetItem()
		{
			this.charset = new Chilkat.Charset();

			// The unlock call is skipped when the Chilkat runtime already reports itself unlocked
			// in this process, so constructing many instances repeats no work.
			if (!this.charset.IsUnlocked()) this.charset.UnlockComponent("YOUR-CHILKAT-UNLOCK-CODE");
		}

		#endregion
	}
}
