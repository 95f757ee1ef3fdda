/*
 * Sets up the launch scene: adds LaunchSceneController, fills the version label from a localized
 * template with the display version, and starts the background music.
 */
using UnityDI;
using UnityEngine;
using UnityEngine.UI;

public class LaunchSceneControllerInitializer : BaseControllerInitializer {

	[SerializeField]
	protected Text VersionText;

	[SerializeField] 
	protected AudioClip BackgroundMusic;
	
	protected override void Init(Container container) {
		AddController(container.Resolve<LaunchSceneController>());
		ResourceStrings.LocalizeText(VersionText, "initialize_game.version", Unity3DHelper.GetClientVersionForDisplay());
		
		AudioManager.Instance.PlayBackgroundMusic(BackgroundMusic, 1.0f);
	}
}
