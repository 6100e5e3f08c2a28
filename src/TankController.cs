using HWRWeaponSystem;
using UnityEngine;

/// <summary>
/// The player's control of a tank.
/// </summary>
public class TankController : MonoBehaviour {

	/// <summary>
	/// The player's tank; null once it is destroyed.
	/// </summary>
	public Tank TargetTank;
	public RadarSystem radar;
}
