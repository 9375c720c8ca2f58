using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// Small helpers: an MD5 signature, a bool kept in PlayerPrefs as "true"/"false", and a server array of numbers.
public static class cUtils
{
	public static string Md5Sum( string text )
	{
		byte[] hash = MD5.Create().ComputeHash( Encoding.UTF8.GetBytes( text ) );
		StringBuilder sb = new StringBuilder();
		foreach ( byte b in hash ) sb.Append( b.ToString( "x2" ) );
		return sb.ToString();
	}

	/// <summary>A support mail template (gSimulation.supportMailTo, crashMailTo) with the version, system,
	/// platform, device and level filled in.</summary>
	public static string FillSupportMail( string template )
	{
		return template
			.Replace( "_Version_", gSimulation.releaseVersion )
			.Replace( "_OS_", System.Uri.EscapeDataString( SystemInfo.operatingSystem ) )
			.Replace( "_Platform_", gSimulation.platform.ToString() )
			.Replace( "_DID_", System.Uri.EscapeDataString( SystemInfo.deviceUniqueIdentifier ) )
			.Replace( "_Level_", cMasterPrefs.Instance.Level.ToString() );
	}

	public static bool LoadBool( string key )
	{
		return PlayerPrefs.GetString( key, "false" ) == "true";
	}

	/// <summary>Reads rows x cols numbers, in row order, from a text such as "[[1,2],[3,4]]" or "1,2,3,4";
	/// missing numbers stay 0.</summary>
	public static int[,] StringTo2DIntArray( string text, int rows, int cols )
	{
		int[,] result = new int[rows, cols];
		string[] parts = text.Split( new[] { ',', '[', ']', ' ', '\n', '\r', '"' }, System.StringSplitOptions.RemoveEmptyEntries );
		for ( int i = 0; i < parts.Length && i < rows * cols; i++ )
		{
			int value;
			if ( int.TryParse( parts[i], out value ) ) result[i / cols, i % cols] = value;
		}
		return result;
	}
}
