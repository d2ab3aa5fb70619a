/*
 * Detects whether another copy of an application is already running on Windows CE by creating a
 * named event. The handle is kept until Dispose, so the name stays taken while this instance
 * lives.
 */
using System;
using System.Runtime.InteropServices;


namespace AppOneCopy_CS
{
	public class AppExecutionManager : IDisposable
	{
		private Boolean _isFirstInstance;

		[DllImport("Coredll.dll",EntryPoint="CreateEvent",SetLastError=true)]
		extern static IntPtr CreateEvent(IntPtr alwaysZero,Boolean manualReset,Boolean initialState,string name);

		[DllImport("Coredll.dll",EntryPoint="CloseHandle",SetLastError=true)]
		extern static int CloseHandle(IntPtr handle);

		private IntPtr _eventHandle=IntPtr.Zero;
		
		public AppExecutionManager(String appName)
		{
			_eventHandle=CreateEvent(IntPtr.Zero,true, false,appName+"Event");
			// SetLastError=true makes CreateEvent's error readable here. When an event with this
			// name already exists, the error is nonzero, so IsFirstInstance is false.
			_isFirstInstance=(Marshal.GetLastWin32Error()==0);
		}

		public bool IsFirstInstance
		{
			get {return _isFirstInstance;}
		}
		public void Dispose()
		{
			if (_eventHandle != IntPtr.Zero)
			{
				CloseHandle(_eventHandle);
			}
		}
	}
}
