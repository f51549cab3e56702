// Stand-in for the Unity engine (UnityEngine): the assets and components the game's scripts use,
// with only the members they and the host call. Nothing is drawn or heard: a sound played is logged
// by its clip's name, and missing art is a blank placeholder. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play ()
		{
			Engine.log.Add("sound " + clip.name);
		}

		public void Stop ()
		{
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public Font font;
		private Material ownMaterial;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
		}

		internal override Component Copy ()
		{
			GUIText copy = (GUIText)base.Copy();
			copy.ownMaterial = null;
			return copy;
		}
	}

	/// <summary>
	/// A texture drawn at pixelInset, in screen pixels from the bottom left.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public bool HitTest (Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public enum WrapMode
	{
		Once,
		Loop
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent (AnimationEvent animationEvent)
		{
			events.Add(animationEvent);
		}
	}

	public class AnimationState
	{
		// Every clip here is a blank one of this many seconds.
		public const float LENGTH = 1;

		public float speed = 1;
		public float time;
		public WrapMode wrapMode;
		public readonly AnimationClip clip = new AnimationClip();
	}

	/// <summary>
	/// Plays one clip at a time. A Once clip stops and rewinds at its end; a Loop clip wraps its time.
	/// Each event whose time the clip passes in a frame calls that method on the object.
	/// </summary>
	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private AnimationState playing;

		public AnimationState this [string clipName]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(clipName, out state))
				{
					states[clipName] = state = new AnimationState();
				}
				return state;
			}
		}

		// The clip already playing goes on from where it is; another one stops it and rewinds it.
		public bool Play (string clipName)
		{
			AnimationState state = this[clipName];
			if (playing != state)
			{
				if (playing != null)
				{
					playing.time = 0;
				}
				playing = state;
			}
			return true;
		}

		public bool IsPlaying (string clipName)
		{
			return playing != null && playing == this[clipName];
		}

		// A frame is shorter than a clip, so a loop passes each of its events at most once a frame.
		internal void Advance (float seconds)
		{
			AnimationState state = playing;
			if (state == null)
			{
				return;
			}
			float from = state.time, to = from + seconds * state.speed;
			bool loop = state.wrapMode == WrapMode.Loop, ends = !loop && to >= AnimationState.LENGTH;
			state.time = ends ? 0 : to % AnimationState.LENGTH;
			if (ends)
			{
				playing = null;
			}
			foreach (AnimationEvent animationEvent in state.clip.events)
			{
				float at = animationEvent.time;
				if (from < at && at <= to || loop && from < at + AnimationState.LENGTH && at + AnimationState.LENGTH <= to)
				{
					gameObject.SendMessage(animationEvent.functionName, animationEvent);
				}
			}
		}

		internal override Component Copy ()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>();
			copy.playing = null;
			return copy;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];

		public Material material
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;

		public Mesh sharedMesh
		{
			get { return mesh; }
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		private int[][] triangles = { new int[0] };

		public int subMeshCount
		{
			get { return triangles.Length; }
		}

		public int[] GetTriangles (int subMesh)
		{
			return triangles[subMesh];
		}

		public void SetTriangles (int[] subMeshTriangles, int subMesh)
		{
			triangles[subMesh] = subMeshTriangles;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
