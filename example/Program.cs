// The start: finds the app's launcher activity and starts it on the stand-in phone, as a phone's launcher does.
using System;
using System.Linq;
using System.Reflection;
using Android.App;

class Program
{
	static void Main()
	{
		var app = typeof(VELSAVEL.Resource).Assembly;
		var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>() != null && t.GetCustomAttribute<ActivityAttribute>().MainLauncher);
		Android.Device.Run(launcher, Console.In, Console.Out);
	}
}
