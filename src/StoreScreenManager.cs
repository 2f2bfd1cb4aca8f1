/*
 * A ScreenManager subclass with nothing added beyond an empty Start.
 */
using UnityEngine;

public class StoreScreenManager : ScreenManager
{
	void Start()
	{
	}
}
