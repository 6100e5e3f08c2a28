using HWRWeaponSystem;
using UnityEngine;

/// <summary>
/// A tank: its weapons and its health.
/// </summary>
public class Tank : MonoBehaviour {

	public WeaponController weapon;
	public int HP;
	public int FULLHP;
}
