/*
 * Picks one font set at Awake by screen height and publishes it in the static fonts array, which
 * the static helpers index by font id. For Turkish the default sets replace the regular ones
 * first. Awake must run before any GetFont, SetSkinFont or SetStyleFont call.
 */
using UnityEngine;

public class FontManager : MonoBehaviour
{
	
		public const int FONT_A = 0;
	
		public static Font[] fonts;
	
		public Font[] fontsSmall;
		public Font[] fontsMed;
		public Font[] fontsBig;
	
		public Font[] defFontsSmall;
		public Font[] defFontsMed;
		public Font[] defFontsBig;
	
		public void Awake ()
		{
			
				// GameManager.language is set only by GameManager.Initialize; until then it is
				// null and the regular sets are kept.
				if (GameManager.language == "tr") {
						print ("pasooooo");
						fontsSmall = defFontsSmall;
						fontsMed = defFontsMed;
						fontsBig = defFontsBig;
				} 
			
				// The length comes from the small set, so the medium and big sets need at least as
				// many entries.
				int length = fontsSmall.Length;
				fonts = new Font[length]; 
				// Example: an 800-pixel-tall screen takes the medium set; 480 or less takes small,
				// above 960 takes big.
				if (Screen.height <= 480) {
						for (int i = 0; i < length; i++) {
								fonts [i] = fontsSmall [i];
								fontsSmall [i] = null;
						}
				} else if (Screen.height <= 960) {
						for (int i = 0; i < length; i++) {
								fonts [i] = fontsMed [i];
								fontsMed [i] = null;
						}
				} else {
						for (int i = 0; i < length; i++) {
								fonts [i] = fontsBig [i];
								fontsBig [i] = null;
						}
				}
				// The inspector arrays are dropped so only the static copy keeps the chosen fonts
				// referenced.
				fontsMed = null;
				fontsSmall = null;
				fontsBig = null;
			
				defFontsMed = null;
				defFontsSmall = null;
				defFontsBig = null;
		}
	
		public static void SetSkinFont (GUISkin skin, int fontId)
		{
				skin.label.font = fonts [fontId];
				skin.window.font = fonts [fontId];
				skin.button.font = fonts [fontId];
		}
	
		public static void SetStyleFont (GUIStyle _style, int fontId)
		{
				_style.font = fonts [fontId];
		}
	
		public static Font GetFont (int fontId)
		{
				return fonts [fontId];
		}
	
}
