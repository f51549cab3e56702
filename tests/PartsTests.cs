/*
 * Drives the host through Run, then reads engine objects or calls helpers directly to check
 * combined meshes, the font for a screen height, a customized GUI texture's fade and hit test, and
 * score, timer and angle strings.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The parts that the jobs rest on: mesh combining, fonts by screen size, the GUI textures, and
/// the score, timer and angle formats.
/// </summary>
public class PartsTests : Play
{
	[Fact]
	public void CombineChildrenMakesOneMeshOfTwoChildrenSharingAMaterial ()
	{
		GameManager.GoToSimulator();
		Run("wait 0.1");
		GameObject rocks = GameObject.Find("Rocks");
		Mesh mesh = rocks.GetComponent<MeshFilter>().mesh;
		// Six vertices in one submesh, indexed 0 to 5, mean both children were merged; vertex 3,
		// the second child's first, lies at x 10, and only the parent's renderer stays on.
		Assert.Equal(6, mesh.vertices.Length);
		Assert.Equal(new int[] { 0, 1, 2, 3, 4, 5 }, mesh.GetTriangles(0));
		Assert.Equal(10, mesh.vertices[3].x);
		Assert.Equal("rock", rocks.renderer.material.name);
		Assert.True(rocks.renderer.enabled);
		Assert.False(GameObject.Find("Rock0").renderer.enabled);
		Assert.False(GameObject.Find("Rock1").renderer.enabled);
	}

	[Theory]
	[InlineData(480, "small")]
	[InlineData(800, "medium")]
	[InlineData(1000, "big")]
	public void FontManagerPicksTheFontsByScreenHeight (int height, string font)
	{
		// The run's rects are set once, at the first scene's start: that start keeps the host's screen.
		Run("wait 0.1");
		// The height is changed after the first scene has started, and a new scene is loaded
		// before the font is read.
		Screen.height = height;
		Application.LoadLevel(GameManager.LOAD_ENDING);
		Run("wait 0.1");
		Assert.Equal(font, FontManager.GetFont(FontManager.FONT_A).name);
	}

	private GUITextureCustomized Picture (Rect inset)
	{
		GUITexture texture = new GameObject("picture").AddComponent<GUITexture>();
		texture.texture = new Texture2D(64, 64);
		texture.pixelInset = inset;
		GUITextureCustomized picture = texture.gameObject.AddComponent<GUITextureCustomized>();
		picture.autoScale = false;
		picture.allowUpdateAlpha = true;
		Run("wait 0.1");
		return picture;
	}

	[Fact]
	public void AFadeOffReachesAlphaZeroAndReportsItsEnd ()
	{
		GUITextureCustomized picture = Picture(new Rect(0, 0, 800, 480));
		picture.SetColorOn();
		picture.FadeOff();
		Run("wait 1");
		Assert.False(picture.IsFadeFinished());
		Assert.InRange(picture.guiTexture.color.a, 0.01f, 0.99f);
		Run("wait 2");
		Assert.True(picture.IsFadeFinished());
		Assert.Equal(0, picture.guiTexture.color.a);
	}

	[Fact]
	public void CheckHitTextureIsTrueForAPressInsideItsInset ()
	{
		// The inset spans x 100 to 200 and y 50 to 150, so (150,100) is inside and (150,200) lies
		// above it.
		GUITextureCustomized picture = Picture(new Rect(100, 50, 100, 100));
		Input.buttonDown = true;
		Input.mousePosition = new Vector3(150, 100, 0);
		Assert.True(picture.CheckHitTexture());
		Input.mousePosition = new Vector3(150, 200, 0);
		Assert.False(picture.CheckHitTexture());
		// Input is global, so the press is released before the next test.
		Input.buttonDown = false;
	}

	[Fact]
	public void ScoresTimersAndAnglesAreFormatted ()
	{
		// Scores pad to seven digits: 42 gets five zeros, 1234567 gets none.
		Assert.Equal("0000042", CustomTools.GetScoreDigitDist(42));
		Assert.Equal("1234567", CustomTools.GetScoreDigitDist(1234567));
		// 125.6 s is 2 min 5.6 s, and the seconds show as 06.
		Assert.Equal("02:06", CustomTools.GetTimerString(125.6f));
		// Angles wrap into 0 to 360: -30 + 360 = 330 and 725 - 720 = 5, while GetValueForAngle
		// maps 270 to 270 - 360 = -90.
		Assert.Equal(330, CustomTools.GetAngle(-30));
		Assert.Equal(5, CustomTools.GetAngle(725));
		Assert.Equal(-90, CustomTools.GetValueForAngle(270));
	}
}
