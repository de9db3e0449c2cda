// Stand-in for the 2D Toolkit plugin (tk2d): buttons pressed through the engine stand-in's pointer, text meshes
// holding pending and committed text, sprites naming their current sprite. No rendering.
using System;
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);
	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonPressedEvent;

	public bool scaleOnOver = true;
	// Scene wiring: on press, messageName is sent to targetObject's scripts.
	public GameObject targetObject;
	public string messageName = "";

	protected virtual void Start() { }

	// Subclasses call base.Update() from their own Update; the press is read from the engine stand-in's pointer.
	protected virtual void Update()
	{
		if (StandIn.PointerDown == gameObject && ButtonDownEvent != null)
			ButtonDownEvent(this);
		if (StandIn.PointerUp == gameObject)
		{
			if (ButtonPressedEvent != null)
				ButtonPressedEvent(this);
			if (targetObject != null && messageName != "")
				PluginMessage.Send(targetObject, messageName, null);
		}
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	public tk2dFontData font;

	// The pending text; Commit makes it the shown one.
	public string text { get { return _text; } set { _text = value; } }
	// The shown text: the scene's text until the first Commit.
	public string committedText { get; private set; }

	void Awake() { if (committedText == null) committedText = _text; }

	public void Commit() { committedText = _text; }
}

public class tk2dFontData : UnityEngine.Object { }

public class tk2dSpriteDefinition
{
	public string name;
	public Vector3 size;
}

public class tk2dSpriteCollectionData : UnityEngine.Object
{
	public tk2dSpriteDefinition[] spriteDefinitions;

	public tk2dSpriteCollectionData(params string[] spriteNames)
	{
		spriteDefinitions = Array.ConvertAll(spriteNames, n => new tk2dSpriteDefinition { name = n });
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public tk2dSpriteDefinition CurrentSprite { get { return Collection.spriteDefinitions[spriteId]; } }

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }

	public void SetSprite(string spriteName) { SetSprite(Collection, spriteName); }

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		Collection = newCollection;
		spriteId = newSpriteId;
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		int id = Array.FindIndex(newCollection.spriteDefinitions, d => d.name == spriteName);
		if (id < 0)
		{
			Debug.LogError("tk2d: no sprite " + spriteName + " in " + newCollection.name);
			return;
		}
		SetSprite(newCollection, id);
	}

	public Bounds GetBounds() { return new Bounds(Vector3.zero, CurrentSprite.size); }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dCameraAnchor : MonoBehaviour { }
