/// <summary>
/// Holds a database path, server address and port, a licence string and a count, and compares two
/// values field by field, with strings compared by content; Equals reuses == after unboxing.
/// </summary>
public struct ServerInfo 
{
	public string BdPath;
	public string ServerIP;
	public int ServerPort;
	public string Licensa;
	public int NrArm;


	public static bool operator == (ServerInfo s1, ServerInfo s2)
	{
	    return (s1.BdPath == s2.BdPath) && 
			   (s1.ServerIP == s2.ServerIP) && (s1.ServerPort == s2.ServerPort) && (s1.Licensa == s2.Licensa) && 
			   (s1.NrArm == s2.NrArm);
	}

	public static bool operator != (ServerInfo s1, ServerInfo s2)
	{
		return ((s1.BdPath != s2.BdPath) || 
				(s1.ServerIP != s2.ServerIP) || (s1.ServerPort != s2.ServerPort) || (s1.Licensa != s2.Licensa) || 
				(s1.NrArm != s2.NrArm));
	}

	public override bool Equals(object obj)
	{
		try 
		{
			// A null or non-ServerInfo argument makes the unboxing cast throw, and the catch turns
			// that into false.
			return (this == (ServerInfo)obj);
		}
		catch
		{
			return false;
		}
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}
