// Stand-ins for the LeadBolt and StartApp ad SDKs and the Share plug-in, in the global namespace as
// the scripts call them. No ad service is reached: each call prints one line.
using System;

public static class LeadBoltAds
{
	public static void initialize()
	{
		Console.WriteLine("ad LeadBolt initialize");
	}

	public static void loadModuleToCache()
	{
		Console.WriteLine("ad LeadBolt loadModuleToCache");
	}

	public static void loadModule()
	{
		Console.WriteLine("ad LeadBolt loadModule");
	}
}

public static class StartAppWrapper
{
	public static void loadAd()
	{
		Console.WriteLine("ad StartApp loadAd");
	}

	public static void showAd()
	{
		Console.WriteLine("ad StartApp showAd");
	}
}

public class Share : UnityEngine.MonoBehaviour
{
}
