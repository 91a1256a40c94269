/*
 * Five menu flags; the tests expect any one set to stop reports and buttons.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public bool isExit;
	public bool ishelp;
	public bool isSettings;
	public bool isEnergyRefill;
	public bool isStore;
}
