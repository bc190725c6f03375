/*
 * Converts Unity's runtime platform into a small integer code, caches it in platform and returns
 * it. Desktop players, editors and web players get codes 1 to 9. Android, iPhone, Windows Phone
 * and BlackBerry get 10 to 13, which setQualitySettings treats as mobile by testing for values
 * above 9.
 */
using UnityEngine;

public static class runtimePlatform 
{
	static int platform;
	static int platformType;
	
	/// <summary>
	/// The handheld targets by the code fcGetPlatform returns for them; the iOS devices share 11.
	/// </summary>
	public enum sPlatform
	{
		android = 10,
		ipad = 11,
		iphone4 = 11,
		iphone5 = 11
	}
		
	public static int fcGetPlatform()
	{
		// Windows, Windows Store (x64 and x86) and Linux players all share code 2.
		if(Application.platform == RuntimePlatform.WindowsEditor){platform = 1;}
		else if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.MetroPlayerX64 || Application.platform == RuntimePlatform.MetroPlayerX86 || Application.platform == RuntimePlatform.LinuxPlayer){platform = 2;}
		else if(Application.platform == RuntimePlatform.WindowsWebPlayer){platform = 3;}
		else if(Application.platform == RuntimePlatform.OSXEditor){platform = 4;}
		else if(Application.platform == RuntimePlatform.OSXPlayer){platform = 5;}
		else if(Application.platform == RuntimePlatform.OSXWebPlayer){platform = 6;}
		else if(Application.platform == RuntimePlatform.OSXDashboardPlayer){platform = 7;}
		
		else if(Application.platform == RuntimePlatform.NaCl){platform = 8;}
		else if(Application.platform == RuntimePlatform.FlashPlayer){platform = 9;}
		else if(Application.platform == RuntimePlatform.Android){platform = (int)sPlatform.android;}
		else if(Application.platform == RuntimePlatform.IPhonePlayer){platform = 11;}
		else if(Application.platform == RuntimePlatform.WP8Player){platform = 12;}
		else if(Application.platform == RuntimePlatform.BB10Player){platform = 13;}
		else platform = 13; 
		
		return platform;
	}
}
