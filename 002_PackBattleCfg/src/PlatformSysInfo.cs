/*
 * Static cache of the app's bundle identifier, bundle version and build configuration. GetSysInfos
 * fills the identifier and version from PluginTool and fixes the configuration to "release". The
 * Set methods overwrite any of the three values, and the getters return whatever was stored last.
 */
using System;
using UnityEngine;


public class PlatformSysInfo
{
	private const string _platformUnknownInfo = "Platform_Fix_Error";
	private static string _bundleIdentifier;
	private static string _buildConfiguration;
	private static string _bundleVersion;

	/// <summary>
	/// 初始化信息
	/// </summary>
	public static void GetSysInfos ()
	{
		_buildConfiguration = "release";
        _bundleIdentifier = PluginTool.instance.GetBundleId();
        _bundleVersion = PluginTool.instance.GetBundleVersion();
	}

	/// <summary>
	///  iOS bundleVersion.
	/// </summary>
	/// <returns>
	/// The bundle version.
	/// </returns>
	public static string GetBundleVersion ()
	{
		return _bundleVersion;
	}

	/// <summary>
	/// to int bundleVersion
	/// </summary>
	/// <returns>
	/// The bundle version to I.
	/// </returns>
	public static int GetBundleVersionToInt ()
	{
		// Packs major.minor.patch as major*10000+minor*100+patch, so "1.2.3" gives 10203. A null
		// or empty version, fewer than three parts, or a non-numeric part as in "1..3" gives -1,
		// and parts after the third are ignored.
		if (string.IsNullOrEmpty (_bundleVersion)) {
			return -1;
		}
		string[] versionInfo = _bundleVersion.Split ('.');
		if (versionInfo == null || versionInfo.Length < 3) {
			return -1;
		}
		int bundleVersionInt = -1;

		try {
			int m = Convert.ToInt32 (versionInfo [0]);
			int c = Convert.ToInt32 (versionInfo [1]);
			int d = Convert.ToInt32 (versionInfo [2]);
			bundleVersionInt = m * 10000 + c * 100 + d;
		} catch {
			return -1;
		}
		return bundleVersionInt;
	}

	public static string GetBundleIdentifier ()
	{
		return _bundleIdentifier;
	}

	public static char GetBuildConfCode ()
	{
		// Returns the first character of the configuration ('r' after GetSysInfos), or 'E' when
		// none is set.
		if (string.IsNullOrEmpty (_buildConfiguration)) {
			return 'E';
		}
		return _buildConfiguration [0];
	}

	public static string GetBuildConfiguration ()
	{
		return _buildConfiguration;
	}

	public static void SetBundleVersion (string bv)
	{
		_bundleVersion = bv; 
	}

	public static void SetBundleIdentifier (string bi)
	{
		_bundleIdentifier = bi;
	}

	public static void SetBuildConfiguration (string bc)
	{
		_buildConfiguration = bc;
	}
}
