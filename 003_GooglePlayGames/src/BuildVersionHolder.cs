/*
 * Parses the app version string into up to three numeric parts and exposes them as a dotted string
 * or as one packed integer; before Initialize runs, both report zeros.
 */
using UnityEngine;

public class BuildVersionHolder{

	private static int _majorVersion;
	private static int _minorVersion;
	private static int _buildVersion;

	public static void Initialize()
	{
		string[] sversions = Application.version.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);

		_majorVersion = 0;
		_minorVersion = 0;
		_buildVersion = 0;

		if (sversions.Length > 0)
		{
			_majorVersion = int.Parse(sversions[0]);
		}
		if (sversions.Length > 1)
		{
			_minorVersion = int.Parse(sversions[1]);
		}
		if (sversions.Length > 2)
		{
			_buildVersion = int.Parse(sversions[2]);
		}
	}

	public static string GetVersionForPlay()
	{
		return _majorVersion + "." + _minorVersion + "." + _buildVersion;
	}

	public static int GetVersion()
	{
		// Packs 1.2.3 into 10203; minor or build values above 99 spill into the next field's
		// digits.
		return _majorVersion * 10000 + _minorVersion * 100 + _buildVersion;
	}
}
