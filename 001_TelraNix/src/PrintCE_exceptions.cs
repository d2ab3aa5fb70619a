using System;

namespace TelraNix
{
	/// <summary>
	/// Exceptions of Loading the PrintCE.dll 
	/// </summary>
	public class PrintCE_LoadLib_Exception : Exception
	{
        /// <summary>
        /// Both exception types override Message with a fixed text, so it never carries a
        /// caller-supplied message.
        /// </summary>
        public override string Message
        {
            get
            {
                return "PrintCE.dll not found";
            }
        }
	}
	
	/// <summary>
	/// Exceptions of Loading the PrintCE.dll 
	/// </summary>
	public class PrintCE_VersionLib_Exception : Exception
	{
        public override string Message
        {
            get
            {
                return "You need PrintCE.dll version 2.5 or higher";
            }
        }	
	}
}
