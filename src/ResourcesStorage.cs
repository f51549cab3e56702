/*
 * Loads textures from the Resources folder into static fields that other scripts read. Initialize
 * fills them once, and the isInitialized guard makes later calls do nothing. Until it runs, every
 * field is null. A path with no asset, or an asset that is not a Texture, also leaves its field
 * null.
 */
using UnityEngine;

public class ResourcesStorage : MonoBehaviour {

	
	#region textures
	// menu extras
	public static Texture closeTexture,
						  systemOptionsButtonTexture, 
						  skipButtonTexture,
						  pauseButtonTexture,
						  openFeintTexture,
						  fullGameBannerTexture,
						  GUI_energy_front_texture,
						  GUI_energy_med_texture,
						  GUI_energy_back_texture;
		
	#endregion
	
	/// <summary>
	/// Set before loading starts, so calls after the first skip every Resources.Load.
	/// </summary>
	private static bool isInitialized;
	
	
	public static void Initialize () {
		if (!isInitialized)
		{
			isInitialized = true;
			
			#region textures
			// MainMenu
			closeTexture				= 	Resources.Load("Default/close") as Texture;
			systemOptionsButtonTexture	= 	Resources.Load("Default/system_options_button") as Texture;
			pauseButtonTexture			= 	Resources.Load("Default/pause") as Texture;
			
			// OpenFeint textures
			openFeintTexture			= Resources.Load("Default/openFeint")as Texture;
			fullGameBannerTexture		= Resources.Load("Default/fullGameBanner")as Texture;
			
			skipButtonTexture 			= Resources.Load("Default/button_skip")as Texture;
			
			// GUIS
			GUI_energy_front_texture	= Resources.Load("GUI/GUI_bar_front")as Texture;
			GUI_energy_med_texture		= Resources.Load("GUI/GUI_bar_med")as Texture;
			GUI_energy_back_texture		= Resources.Load("GUI/GUI_bar_back")as Texture;
			
			#endregion
		}
		
		
		
		
		
	}
}
