// Stand-in for OpenIAB's init options (OnePF); the stand-in reads none of them.
using System;

namespace OnePF
{
	public class Options
	{
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		/// <summary>
		/// Typed Enum: OptionsVerifyMode and SearchStrategy are the project's own copies (003 OnePF), out of this assembly's sight.
		/// </summary>
		public Enum verifyMode;
		public string[] availableStoreNames;
		public string[] prefferedStoreNames;
		public Enum storeSearchStrategy;
	}
}
