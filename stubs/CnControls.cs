// Stand-in for the CN Controls joystick asset (CnControls): the host sets the axes with SetAxis.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			float value;
			axes.TryGetValue(name, out value);
			return value;
		}

		public static void SetAxis(string name, float value) => axes[name] = value;
	}
}
