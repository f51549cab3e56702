/*
 * Computes the GUI layout rectangles for windows, buttons and labels from the current Screen size.
 * Initialize fills every public Rect once, reusing the shared scratch fields marginX, marginY,
 * width, height, x and y, so later blocks depend on values that earlier blocks left behind. Read
 * the Rects only after Initialize has run; before that they are all zero.
 */
using UnityEngine;
public static class Rects  
{
	public static Rect fullScreen;
	public static Rect windowMenuExtras;
	public static Rect windowCredits;
	public static Rect windowPopup;
	public static Rect buttonMenuExtras;
	public static Rect buttonExtraOption;
	public static Rect buttonOpenFeint;
	public static Rect buttonClosePopup;
	public static Rect buttonCloseCredits;
	public static Rect buttonYes;
	public static Rect buttonNo;
	public static Rect buttonTarget;
	public static Rect buttonTargetCompleted;
	public static Rect fullGameBanner;
	public static Rect labelInfo;
	public static Rect energy;
	public static Rect score;
	public static Rect timer;
	public static Rect tutorialText;
	public static Rect tutorialPic;
	private static float marginX;
	private static float marginY;
	private static float width;
	private static float height;
	private static float x;
	private static float y;
	/// <summary>
	/// Makes Initialize compute the layout only once, so a later resolution change takes effect
	/// only if this is set back to false.
	/// </summary>
	public static bool isInitialized;


	public static void Initialize () 
	{
		if(isInitialized == false)
		{
			isInitialized = true;
			
			width  =  Screen.width;
			height =  Screen.height;
			x	   =  0;
			y      =  0;
			fullScreen = new Rect(x,y,width,height);
			windowCredits = fullScreen;
			windowPopup = fullScreen;
			windowMenuExtras = fullScreen;

			


			marginX = 1;
			marginY = Screen.height * 0.01f;
			// Screen.width/10 is integer division. On an 800x480 screen this gives an 80x80 square
			// at x = 800 - 80 - 1 = 719, y = 4.8.
			width = Screen.width/10;
			height = width;
			x = Screen.width - width - (marginX);
			y = (marginY);
			
			buttonMenuExtras = new Rect(x,y,width,height);
			
			x = marginX;
			y = marginY;		
			buttonOpenFeint = new Rect(x,y,width,height);


			x = Screen.width - width - (marginX);
			y = (marginY);

			height = Screen.height / 5;
			buttonExtraOption = new Rect(0,0,0,height);





			marginX = 0.2f;			
			marginY = 0.2f;
			// Measured inside the full-screen popup, 800/12 gives about 66.7, so x is about 733.1
			// and the button hugs the right edge.
			width  = windowPopup.width / 12f;
			height = width;					
			x = (windowPopup.width -width) - marginX;
			y = (marginY);			
			buttonClosePopup = new Rect(x,y,width, height);
			
			marginX = 0.2f;			
			marginY = 0.2f;
			width  = windowCredits.width / 12f;
			height = width;					
			x = (windowCredits.width -width) - marginX;
			y = (marginY);			
			buttonCloseCredits = new Rect(x,y,width, height);			

			// marginX and marginY are still 0.2 from the block above. On 800x480, Yes spans x
			// 123.1 to 389.8 and No starts at 410.4, which leaves about 20.6 pixels between them
			// around the centre line.
			width  = windowPopup.width / 3f;
			height = windowPopup.height/ 3f;
			x = (windowPopup.width/2) - width- marginX-10;
			y = windowPopup.height - height - marginY-10;			
			buttonYes = new Rect(x,y,width,height);
			
			// No copies the size and row of Yes so the two buttons stay aligned.
			width = buttonYes.width;
			height = buttonYes.height;
			x = (windowPopup.width/2) + marginX+ marginX + 10;
			y = buttonYes.y;			
			buttonNo = new Rect(x,y,width,height);			
		
			
			marginX = 0;
			marginY = marginX;
			height = Screen.height - (2* marginY);
			// With zero margins the banner is full height and has a 2:3 width-to-height ratio, for
			// example 320x480.
			width = height/1.5f;
			fullGameBanner = new Rect(0,0,width,height);
			
			marginX = 2;
			marginY = 2;
			height = Screen.height/3;
			width  = Screen.width * 0.8f;
			x = Screen.width/2 - (width/2);
			// Screen.height/3 is integer division. On 800x480 this gives a 640x160 label at (80,
			// 96), so it sits mostly above the vertical centre.
			y = (Screen.height/2) - (height * 0.9f);
			labelInfo = new Rect(x,y,width,height);
			
			marginX = 2;
			marginY = 4;
			width  =  Screen.width * 0.5f;
			height = width * 0.25f;
			x = Screen.width - marginX - width;
			y =  marginY;
			energy = new Rect(x,y,width,height);
			
			marginX = 2;
			marginY = 1;
			width   = Screen.width * 0.36f;
			height = Screen.height * 0.4f;
			x = Screen.width - marginX - width;
			y =  marginY;
			score = new Rect(x,y,width, height);


			marginX = Screen.width * 0.01f;
			marginY = 1;
			width   = Screen.width * 0.75f;
			height = Screen.height * 0.15f;
			x = marginX ;
			y =  marginY;
			timer = new Rect(x,y,width, height);

			marginX = 0.2f;			
			marginY = 0.2f;
			width  = Screen.width * 0.07f;
			height = width;					
			x = (Screen.width -width) - marginX;
			y = (marginY);			
			buttonTarget = new Rect(x,y,width, height);
			


			width = Screen.width * 0.04f;
			height = width;		
			buttonTargetCompleted = new Rect(0,0,width, height);



			marginX = 0;		
			marginY = 0;
			width = Screen.width * 0.5f;
			height = width ;	
			x = Screen.width/2;
			y = Screen.height * 0.3f;			
			tutorialText = new Rect(x,y,width, height);

			marginX = 0;		
			marginY = 0;
			width = Screen.width * 0.5f;
			height =width * 0.820f;	
			x = 0;
			y = 0;						
			tutorialPic = new Rect(x,y,width, height);			
		}
	} 
}
