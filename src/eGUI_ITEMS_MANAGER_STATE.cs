/// <summary>
/// An items manager takes selections only once Settled, after its entry.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE {
	Entering,
	Settled,
	Exiting
}
