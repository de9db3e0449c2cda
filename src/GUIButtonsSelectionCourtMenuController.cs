/*
 * Keeps track of which court is chosen on the court selection menu. Awake writes the localized,
 * upper-cased court names on the seven labels and takes the starting choice from the name of the
 * GameObject holding actualFrontonButtonSprite. Each court button reports a press through
 * userSelectedFronton, which recolours the old and new buttons, remembers the new one, shows that
 * court's background and stores the new choice, read later through SelectedFrontonName.
 */
using UnityEngine;
using System;

public class GUIButtonsSelectionCourtMenuController : MonoBehaviour
{
	
	
	public tk2dTextMesh actualFrontonButtonLabel;
	public tk2dSprite actualFrontonButtonSprite;
	public tk2dSprite actualFrontonBackground;
	
	private FRONTON_NAMES selectedFrontonName;
	public tk2dTextMesh bilbaoLabel;
	public tk2dTextMesh vitoriaLabel;
	public tk2dTextMesh sanSebastianLabel;
	public tk2dTextMesh logronoLabel;
	public tk2dTextMesh pamplonaLabel;
	public tk2dTextMesh biarritzLabel;
	public tk2dTextMesh barcelonaLabel;
	
	
	
	void Awake ()
	{
		SetUpButtonsLabels ();
		// Enum.Parse ignores case here but throws if the GameObject name is not a FRONTON_NAMES
		// member, so the preselected button's object must be named after a court.
		selectedFrontonName = (FRONTON_NAMES) Enum.Parse(typeof(FRONTON_NAMES), actualFrontonButtonSprite.transform.name, true);
		
	}
	
	void SetUpButtonsLabels ()
	{
		bilbaoLabel.text = LocalizationHelper.LocalizeString ("FRONTON_NAME_BILBAO").ToUpper();
		bilbaoLabel.Commit ();
		vitoriaLabel.text = LocalizationHelper.LocalizeString ("FRONTON_NAME_VITORIA").ToUpper();
		vitoriaLabel.Commit ();
		sanSebastianLabel.text = LocalizationHelper.LocalizeString ("FRONTON_NAME_SAN_SEBASTIAN").ToUpper();
		sanSebastianLabel.Commit ();
		logronoLabel.text = LocalizationHelper.LocalizeString ("FRONTON_NAME_LOGRONO").ToUpper();
		logronoLabel.Commit ();
		pamplonaLabel.text = LocalizationHelper.LocalizeString ("FRONTON_NAME_PAMPLONA").ToUpper();
		pamplonaLabel.Commit ();
		biarritzLabel.text = LocalizationHelper.LocalizeString ("FRONTON_NAME_BIARRITZ").ToUpper();
		biarritzLabel.Commit ();
		barcelonaLabel.text = LocalizationHelper.LocalizeString ("FRONTON_NAME_BARCELONA").ToUpper();
		barcelonaLabel.Commit ();
	}
	
	#region Select a New Fronton from buttons
	public FRONTON_NAMES SelectedFrontonName {
		get {
			return this.selectedFrontonName;
		}
		set {
			selectedFrontonName = value;
		}
	}
	
	public void userSelectedFronton (tk2dSprite newSelectedButtonSprite,FRONTON_NAMES newSelectedFrontonName, tk2dTextMesh newSelectedButtonLabel)
	{
		// Order matters: the previous sprite is recoloured before UpdateAuxiliarVariables replaces
		// the only reference to it.
		SetPreviousFrontonButtonToUnselected ();
		SetNewFrontonButtonToSelected (newSelectedButtonSprite, newSelectedButtonLabel);
		UpdateAuxiliarVariables (newSelectedButtonSprite, newSelectedButtonLabel);
		
		// The atlas path comes from GlobalResources.frontonAtlasPaths keyed by the new court, and
		// the first sprite of that collection, index 0, becomes the background.
		tk2dSpriteCollectionData frontonAtlas = (tk2dSpriteCollectionData)Resources.Load(GlobalResources.frontonAtlasPaths[newSelectedFrontonName], typeof(tk2dSpriteCollectionData));
		actualFrontonBackground.SetSprite (frontonAtlas, 0);
		// The stored choice is parsed again from the name of the sprite just remembered, not taken
		// from newSelectedFrontonName.
		selectedFrontonName = (FRONTON_NAMES) Enum.Parse (typeof(FRONTON_NAMES), actualFrontonButtonSprite.transform.name, true);
	}
	
	private void SetPreviousFrontonButtonToUnselected ()
	{
		MenuHelper.ChangeSpriteColour (actualFrontonButtonSprite);
	}
	
	
	private static void SetNewFrontonButtonToSelected (tk2dSprite newSelectedButtonSprite, tk2dTextMesh newSelectedButtonLabel)
	{
		MenuHelper.ChangeSpriteColour (newSelectedButtonSprite);
	}
	
	private void UpdateAuxiliarVariables (tk2dSprite newSelectedButtonSprite, tk2dTextMesh newSelectedButtonLabel)
	{
		actualFrontonButtonSprite = newSelectedButtonSprite;
		actualFrontonButtonLabel = newSelectedButtonLabel;
	}
	#endregion
	
	
}
