/*
 * Creates the ResourceManager for abstractState.Resources on first use and looks strings up by
 * their StringResources id through ResourceUtility.
 */
namespace abstractState
{
	using System;

	internal class Resources {
		[Serializable]
		internal enum StringResources : short {
			String1 = 1228,
		}

		private static System.Resources.ResourceManager manager;

		internal static System.Resources.ResourceManager ResourceManager {
			get {
				// The cast to object makes this a plain reference comparison with null.
				if ((object)manager == null) {
					manager = new System.Resources.ResourceManager("abstractState.Resources", typeof(Resources).Assembly);
				}
				return manager;
			}
		}

		internal static string GetString(StringResources id)
		{
			return (string)Microsoft.SPOT.ResourceUtility.GetObject(ResourceManager, (Enum) id);
		}
	}
}
