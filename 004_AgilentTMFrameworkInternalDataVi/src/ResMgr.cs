/*
 * Hands out strings and objects from one embedded resource set, named from this class's namespace
 * plus ".Res" and loaded from this class's assembly. Each accessor checks whether the shared
 * ResourceManager exists, builds it on first use, then forwards the call to it.
 */
using System;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	// Abstracted ResourceManager to a common place
	internal sealed class ResMgr 
	{
		/// <summary>
		/// The private constructor means no instances are made; callers use only the static
		/// members.
		/// </summary>
		private ResMgr() { }

		private static ResourceManager s_rm;
		internal static ResourceManager ResourceManager 
		{
			get 
			{
				if (s_rm == null)
					InitResourceManager();
				return s_rm;
			}
		}

		private static ResourceManager InitResourceManager() 
		{
			if (s_rm == null) 
			{
				Type resourceOwner = typeof(ResMgr);

				lock(resourceOwner) 
				{
					// This second null check inside the lock stops a thread that waited on the
					// lock from replacing a manager another thread has just created.
					if (s_rm == null) 
					{
						// For this namespace the name becomes
						// "Agilent.TMFrameworkInternal.DataVisualization.Res".
						string resourceName = resourceOwner.Namespace + ".Res";
						s_rm = new ResourceManager(resourceName, resourceOwner.Module.Assembly);
					}
				}
			}
			return s_rm;
		}

		internal static string GetString(string name) 
		{
			if (s_rm == null)
				InitResourceManager();
			return s_rm.GetString(name);
		}

		internal static string GetString(string name, CultureInfo culture) 
		{
			if (s_rm == null)
				InitResourceManager();
			return s_rm.GetString(name, culture);
		}

		internal static object GetObject(string name) 
		{
			if (s_rm == null)
				InitResourceManager();
			return s_rm.GetObject(name);
		}

		internal static object GetObject(string name, CultureInfo culture) 
		{
			if (s_rm == null)
				InitResourceManager();
			return s_rm.GetObject(name, culture);
		}
	}
}
