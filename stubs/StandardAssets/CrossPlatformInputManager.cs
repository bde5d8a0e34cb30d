// Stand-in for Unity Standard Assets, CrossPlatformInput (outside code): virtual axes the host sets; an axis never set reads 0.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		private static Dictionary<string, float> axes;

		public static float GetAxis(string name)
		{
			float value;
			if (axes != null && axes.TryGetValue(name, out value))
				return value;
			return 0f;
		}

		// The host's hand on the stick or buttons, e.g. SetAxis("Horizontal", 1) for full right.
		public static void SetAxis(string name, float value)
		{
			if (axes == null)
				axes = new Dictionary<string, float>();
			axes[name] = value;
		}
	}
}
