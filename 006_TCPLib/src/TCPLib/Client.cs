/*
 * Wraps a TcpClient and has a nested Crypt helper that turns strings into lowercase hex SHA-1
 * digests. LoginHash hashes user, password and challenge joined with no separator.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TCPLib
{
	/// <summary>
	/// Summary description for Client.
	/// </summary>
	public class Client
	{
		const Int32 CODEPAGE = 1252;
		public Int32 CodePage = CODEPAGE;
		private TcpClient m_client;

		class Crypt
		{
			public static String LoginHash(String usr, String pwd, String challenge)
			{
				String login = usr + pwd + challenge;
				// Encoding.Default follows the system code page, so non-ASCII text can give
				// different bytes, and so a different hash, on other machines.
				Byte[] data = Encoding.Default.GetBytes( login );
				Byte[] hash = SHA1.Create().ComputeHash( data );
				return SHA1_HX( hash );
			}

			private static Byte[] SHA1_BIN(String str)
			{
				return SHA1.Create().ComputeHash( Encoding.Default.GetBytes( str ) );
			}

			private static String SHA1_HX(Byte[] buffer)
			{
				// Each byte becomes two lowercase hex digits, so 0x0A gives "0a" and a 20-byte
				// SHA-1 digest gives 40 characters. The builder grows past its starting capacity
				// of 16.
				StringBuilder str = new StringBuilder(16);
				for(int i = 0; i < buffer.Length; i++){
					str.Append( buffer[i].ToString("x2") );
				}
				return str.ToString();
			}
            
			public static String SHA1_HX(String str)
			{
				return SHA1_HX( SHA1_BIN(str) );
			}
		}

		public Client()
		{
			m_client = new TcpClient();
		}
	}
}
