/*
 * Loads one language's string table at startup and returns entries by TextLibrary id.
 */
using UnityEngine;
using System;

public class TextManager : MonoBehaviour
{
	
		public static string[] library;
	
		private static bool isInitialized = false;
	
		public static void Initialize (string language)
		{
				if (!isInitialized) {
						isInitialized = false;
						TextLibrary.Initialize ();
						// The code comes from GameManager.SetLanguage, passed in by
						// GameManager.Initialize.
						library = TextLibrary.GetLibrary (language);
				}
		}
		
		public static String GetString (int id)
		{
				// library is null until Initialize runs.
				return library [id];
		}
	
}
