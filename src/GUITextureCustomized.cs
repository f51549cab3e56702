/*
 * Drives one GUITexture as an animated button. Start scales and optionally centers its pixel inset
 * from the screen size, and Initialize sets its texture and slide endpoints. Update then slides it
 * between initLocation and finalLocation and fades its alpha, each through a small state machine
 * started by ButtonEnter/ButtonExit and FadeOn/FadeOff. Callers poll CheckHitTexture for presses
 * and IsOnTarget or IsFadeFinished to see when an animation has settled. newRect is the working
 * copy of the inset: every setter edits it and writes it back whole.
 */
using UnityEngine;

public class GUITextureCustomized : MonoBehaviour {
  // Flags:
  public bool centered = false;
  public bool autoScale = true;
  public float scaleMod = 1f;
  public bool allowUpdatePositon = false;
  public bool allowUpdateAlpha = false;
  public bool allowHilighted = false;

  /// <summary>
  /// STAY is 0, the starting value of statePosition, so nothing slides until ButtonEnter or
  /// ButtonExit is called.
  /// </summary>
  private int STATE_POSITION_ENTER = 1;
  private int STATE_POSITION_EXIT = 2;
  private int STATE_POSITION_STAY = 0;

  /// <summary>
  /// STAY is 0, the starting value of stateFade, so no fade runs until FadeOn or FadeOff.
  /// </summary>
  private int STATE_FADING_ON = 1;
  private int STATE_FADING_OFF = 2;
  private int STATE_FADING_STAY = 0;

  private Vector2 initLocation = new Vector2(0, 0);
  private Vector2 finalLocation = new Vector2(0, 0);

  private Color colorHilighted;
  private Color colorNormal;
  private Color colorOff;
  private Color colorOn = new Color(1f, 1f, 1f, 1f);

  private GUITexture gui = null;

  // State machinery:
  private int statePosition = 0;
  private int stateFade = 0;

  // Local variable:
  float speedInOut = 0.0f;
  float speedFade = 0.0f;

  /// <summary>
  /// offsetPosition is the lerp fraction and grows by speedInOut each frame; offsetFade is the
  /// alpha rate and grows by speedFade each frame, so fades accelerate.
  /// </summary>
  float offsetPosition = 0.0f;
  float offsetFade = 0.0f;

  /// <summary>
  /// Set true by Initialize and when a slide reaches its endpoint; false on every frame a slide is
  /// still moving.
  /// </summary>
  bool onTarget = false;
  Rect newRect;

  Vector2 currentPosition;

  // Initialization:
  public void Start() {
    // Copies the current inset so Start can resize it before writing it back at the end.
    newRect = new Rect(guiTexture.pixelInset.x, guiTexture.pixelInset.y, guiTexture.pixelInset.width, guiTexture.pixelInset.height);

    // Scale automatically:
    if (autoScale) {
      // First, determine orientation.
      bool isPortrait = (Screen.width < Screen.height);

      // Used to derive height from the scaled width: a 200x100 texture gives 2, so a 160-wide
      // inset gets height 80.
      float textureFactor = (float)guiTexture.texture.width / guiTexture.texture.height;

      // Based on orientation do different scaling
      if (isPortrait) {
        // Scale based on width of iphone i.e: 320.
        newRect.width = guiTexture.pixelInset.width * Screen.width / 320;
      } else {
        // Scale based on height of iphone i.e: 480.
        newRect.width = guiTexture.pixelInset.width * Screen.width / 480;
        // scaleMod applies only in landscape: an inset 100 wide on a 960-wide screen becomes
        // 100*960/480 = 200, then 300 with scaleMod 1.5.
        newRect.width *= scaleMod;
      }

      // Calculate height based on the texture size. I am tying the height respect the width.
      newRect.height = newRect.width / textureFactor;
    }

    // Centering uses the scaled size; a 1024-wide screen with a 300-wide inset gives x = 512 - 150
    // = 362.
    if (centered) {
      newRect.x = Screen.width / 2 - newRect.width / 2;
      newRect.y = Screen.height / 2 - newRect.height / 2;
    }
    // Update colors:
    colorHilighted = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    // Resting colour used by Initialize and ResetTexture; colorHilighted replaces it while the
    // button is pressed.
    colorNormal = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    colorOff = new Color(0f, 0f, 0f, 0f);
    colorOn = new Color(1f, 1f, 1f, 1f);

    // Setting animations variables:
    speedInOut = 0.090f;
    speedFade = 0.010f;

    offsetPosition = 0.0f;
    offsetFade = 0.0f;

    currentPosition = new Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y);

    // Update:
    guiTexture.pixelInset = newRect;
  }

  /// <summary>
  /// Leaves newRect untouched, so the size computed in Start stays; marks the button as already on
  /// target.
  /// </summary>
  public void Initialize(Texture _texture) {
    guiTexture.texture = _texture;

    guiTexture.color = colorNormal;

    onTarget = true;

    statePosition = STATE_POSITION_STAY;
  }

  /// <summary>
  /// Also places the inset at initLocation, so a later ButtonEnter slides it toward finalLocation.
  /// </summary>
  public void Initialize(Texture2D _texture, Vector2 _initLocation, Vector2 _finalLocation) {
    Initialize(_texture);

    // Update:
    initLocation = _initLocation;
    finalLocation = _finalLocation;

    newRect.x = initLocation.x;
    newRect.y = initLocation.y;

    guiTexture.pixelInset = newRect;
  }

  // Update is called once per frame
  public void Update() {
    // While hidden, all animation pauses and resumes where it left off after Show.
    if (guiTexture.enabled) {

      // Update position:
      if (allowUpdatePositon) {
        // Reads the live inset, so each step lerps from where the texture is now rather than from
        // the start point.
        currentPosition.x = guiTexture.pixelInset.x;
        currentPosition.y = guiTexture.pixelInset.y;

        if (statePosition == STATE_POSITION_ENTER) {
          // Mathf.Lerp clamps the fraction at 1, so once offsetPosition passes 1 the inset lands
          // exactly on target. With 0.09 per frame, that takes about 13 frames, whatever the frame
          // rate.
          if (currentPosition != finalLocation) {
            Vector2 newPosition = Math.Vector2Lerp(currentPosition, finalLocation, offsetPosition);
            newRect.x = newPosition.x;
            newRect.y = newPosition.y;
            guiTexture.pixelInset = newRect;

            offsetPosition += speedInOut;
            onTarget = false;
          } else {
            onTarget = true;
            offsetPosition = 0.0f;
            statePosition = STATE_POSITION_STAY;
          }
        } else if (statePosition == STATE_POSITION_EXIT) {
          // Mirrors the enter branch, sliding back toward initLocation.
          if (currentPosition != initLocation) {
            Vector2 newPosition = Math.Vector2Lerp(currentPosition, initLocation, offsetPosition);
            newRect.x = newPosition.x;
            newRect.y = newPosition.y;
            guiTexture.pixelInset = newRect;

            offsetPosition += speedInOut;
            onTarget = false;
          } else {
            onTarget = true;
            offsetPosition = 0.0f;
            statePosition = STATE_POSITION_STAY;
          }
        }
      }

      // Update Alpha:
      if (allowUpdateAlpha) {
        if (stateFade == STATE_FADING_ON) {
          Color newColor = guiTexture.color;
          // Exact comparison works because the step below clamps alpha to exactly colorOn.a.
          if (newColor.a == colorOn.a) {
            stateFade = STATE_FADING_STAY;
            offsetFade = 0.0f;
          } else {
            // offsetFade starts at 0, so the first frame adds nothing; at 60 fps after 30 frames,
            // the step is 0.30 * 1/60 = 0.005 alpha.
            newColor.a = newColor.a + offsetFade*Time.deltaTime;

            // Saturating alpha channel.
            if (newColor.a > colorOn.a) {
              newColor.a = colorOn.a;
            }

            offsetFade += speedFade;
            guiTexture.color = newColor;
          }
        } else if (stateFade == STATE_FADING_OFF) {
          Color newColor = guiTexture.color;
          if (newColor.a == colorOff.a) {
            stateFade = STATE_FADING_STAY;
            offsetFade = 0.0f;
          } else {
            // Mirrors fading on, with alpha clamped at exactly 0 so the check above ends the fade.
            newColor.a = newColor.a - offsetFade*Time.deltaTime;

            // Saturating alpha channel.
            if (newColor.a < colorOff.a) {
              newColor.a = colorOff.a;
            }

            offsetFade += speedFade;
            guiTexture.color = newColor;
          }
        }
      }
    }
  }

  // Check and eval if a button was hit:
  // Initial solution:
  public bool CheckHitTexture() {
    // Returns true on the press frame and on every held frame while the pointer is over the
    // texture; only mouse button 0 is read.
    if (guiTexture.enabled) {
      if (Input.GetMouseButtonDown(0)) {
        if (guiTexture.HitTest(Input.mousePosition)) {
          if (allowHilighted) {
            guiTexture.color = colorHilighted;
          }

          return true;
        }
      } else if (Input.GetMouseButton(0)) {
        if (guiTexture.HitTest(Input.mousePosition)) {
          if (allowHilighted) {
            guiTexture.color = colorHilighted;
          }

          return true;
        }
      } else if (Input.GetMouseButtonUp(0)) {
        // The highlight is cleared on any release, over the texture or off it.
        if (allowHilighted) {
          ResetTexture();
        }
      }
    }

    return false;
  }

  /// <summary>
  /// Only changes the state; offsetPosition resets to 0 only on reaching a target, so an
  /// interrupted slide restarts with a larger fraction.
  /// </summary>
  public void ButtonEnter() {
    statePosition = STATE_POSITION_ENTER;
  }

  public void ButtonExit() {
    statePosition = STATE_POSITION_EXIT;
  }

  public bool IsOnTarget() {
    return onTarget;
  }

  // Set Area for the object in pixelInset
  public void SetArea(Rect area) {
    // Replaces the whole cached inset, so later slides and setters start from this rect.
    newRect = area;

    guiTexture.pixelInset = newRect;
  }

  // Set the location coordinates
  public void SetLocation(Vector2 _initLocation, Vector2 _finalLocation) {
    // Same placement as the three-argument Initialize, without changing texture, colour or state.
    initLocation = _initLocation;
    finalLocation = _finalLocation;
    newRect.x = initLocation.x;
    newRect.y = initLocation.y;
    guiTexture.pixelInset = newRect;
  }

  // Set the dimension of the current object
  public void SetDimension(float _width, float _height) {
    newRect.width = _width;
    newRect.height = _height;

    guiTexture.pixelInset = newRect;
  }

  public float GeTextureWidth() {
    return guiTexture.texture.width;
  }

  public float GetTextureHeight() {
    return guiTexture.texture.height;
  }

  public float GetWidth() {
    return guiTexture.pixelInset.width;
  }

  public float GetHeight() {
    return guiTexture.pixelInset.height;
  }

  public void ResetTexture() {
    guiTexture.color = colorNormal;
  }

  // Activating and desactivating texture:
  public void Hide() {
    // Disabling also makes Update and CheckHitTexture do nothing.
    guiTexture.enabled = false;
  }

  public void Show() {
    guiTexture.enabled = true;
  }

  // Change the alpha channel:
  public void SetColorOn() {
    guiTexture.color = colorOn;
  }

  public void SetColorOff() {
    guiTexture.color = colorOff;
  }

  /// <summary>
  /// Fades from the current alpha; call SetColorOff first to fade in from fully transparent.
  /// </summary>
  public void FadeOn() {
    stateFade = STATE_FADING_ON;
  }

  public void FadeOff() {
    stateFade = STATE_FADING_OFF;
  }

  /// <summary>
  /// Also true before any fade has been started.
  /// </summary>
  public bool IsFadeFinished() {
    return stateFade == STATE_FADING_STAY;
  }
}
