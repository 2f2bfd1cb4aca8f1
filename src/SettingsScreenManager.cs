/*
 * A ScreenManager subclass that adds only an empty Start.
 */
using UnityEngine;

public class SettingsScreenManager : ScreenManager
{

	void Start()
	{
	}

}
