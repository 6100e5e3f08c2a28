// Stand-in for the HWR weapon system package: only the members src/ uses.
using UnityEngine;

namespace HWRWeaponSystem
{
	public static class MouseLock {

		public static bool MouseLocked;
	}

	public class WeaponLauncher : MonoBehaviour {

		public bool ShowCrosshair = true;
		public bool ShowHUD = true;
		public bool Reloading;

		/// <summary>
		/// How far the reload has gone, 0 to 1.
		/// </summary>
		public float ReloadingProcess;
		public int Ammo;
	}

	/// <summary>
	/// The tank's weapon holder.
	/// </summary>
	public class WeaponController : MonoBehaviour {

		public WeaponLauncher[] Launchers = new WeaponLauncher[0];
		public int CurrentIndex;

		public WeaponLauncher GetCurrentWeapon () {
			return CurrentIndex < Launchers.Length ? Launchers[CurrentIndex] : null;
		}
	}

	public class RadarSystem : MonoBehaviour {

		public bool Show = true;
	}
}
