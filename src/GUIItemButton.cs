using UnityEngine;

/// <summary>
/// A button that can be disabled on its own: then it ignores touches and shows dimmed. This state
/// is apart from the items manager's DisableAllButtons/EnableAllButtons.
/// </summary>
public class GUIItemButton : GUIItem {

//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private bool mbDisabled;
	/// <summary>
	/// The colour before dimming, put back on enabling.
	/// </summary>
	private Color mColor;
	
	/// <summary>
	/// Needs no Awake, since menus call it on their buttons in their own Awake.
	/// </summary>
	public void setDisabled(bool disabled){
		// Dims only once, however often it is called.
		if(disabled == mbDisabled)
			return;
		
		mbDisabled = disabled;
		GUITexture texture = GetComponent<GUITexture>();
		if(disabled)
		{
			mColor = texture.color;
			texture.color = new Color(mColor.r * 0.5f, mColor.g * 0.5f, mColor.b * 0.5f, mColor.a);
		}
		else
		{
			texture.color = mColor;
		}
	}
	
	public bool isDisabled(){
		return mbDisabled;
	}
	
	protected override void select(){
		if(!mbDisabled)
			base.select();
	}
}
