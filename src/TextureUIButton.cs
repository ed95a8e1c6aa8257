/*
 * Groups textures for four in-game buttons into a normal set and a clicked set; all three classes
 * are serializable, so both sets can be assigned in the Unity inspector through one field.
 */
using UnityEngine;

[System.Serializable]
public class TexttureUIButtonDefault{

	public Texture buttonNewWaveOn;
	public Texture buttonPauseOn;
	public Texture buttonFaster1x;
	public Texture buttonSettingOn;
}

[System.Serializable]
public class TexttureUIButtonClicked{

	public Texture buttonNewWaveOff;
	public Texture buttonPauseOff;
	public Texture buttonFaster2x;
	public Texture buttonSettingOff;	
}

[System.Serializable]
public class TextureUIButton {

	public TexttureUIButtonDefault textureUIButtonDefault;
	public TexttureUIButtonClicked textureUIButtonClicked;	
}
