using System;
using UnityEngine;

/// <summary>Small helpers that keep the scene builders short: objects, blank sprites, texts, buttons.</summary>
public static class Kit
{
	static int cell;
	static Transform camera;

	/// <summary>Starts a scene: its main camera (orthographic, at z -10) and a new layout of the button grid.</summary>
	public static Camera NewScene(float size = 8.9f)
	{
		cell = 0;
		GameObject go = Obj("Main Camera", null, 0, 0, -10, true, "MainCamera");
		camera = go.transform;
		return go.Add<Camera>(c => c.orthographicSize = size);
	}

	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>A blank placeholder sprite of the given size in world units.</summary>
	public static Sprite Sprite(string name, float width = 1, float height = 1)
	{
		Texture2D tex = new Texture2D((int)(width * 100), (int)(height * 100)) { name = name };
		return UnityEngine.Sprite.Create(tex, new Rect(0, 0, width * 100, height * 100), new Vector2(0.5f, 0.5f), 100);
	}

	public static Sprite[] Sprites(string name, int count)
	{
		Sprite[] list = new Sprite[count];
		for (int i = 0; i < count; i++) list[i] = Sprite(name + i);
		return list;
	}

	public static SpriteRenderer Image(this GameObject go, string sprite, float width = 1, float height = 1)
	{
		return go.Add<SpriteRenderer>(r => r.sprite = Sprite(sprite, width, height));
	}

	public static BoxCollider Box(this GameObject go, float width = 1, float height = 1, float depth = 1)
	{
		return go.Add<BoxCollider>(b => b.size = new Vector3(width, height, depth));
	}

	public static TextMesh Text(string name, Transform parent, float x = 0, float y = 0, string text = "", bool active = true)
	{
		return Obj(name, parent, x, y, 0, active).Add<TextMesh>(t => t.text = text);
	}

	/// <summary>
	/// A tappable object with its own cell of the button grid (so no two overlap on screen), seen
	/// from the camera at world z -5, in front of the play field.
	/// </summary>
	public static GameObject Tappable(string name, Transform parent, bool active = true)
	{
		GameObject go = Obj(name, parent, 0, 0, 0, active);
		if (parent != null)
		{
			Vector3 s = parent.lossyScale;
			go.transform.localScale = new Vector3(1 / s.x, 1 / s.y, 1 / s.z);
		}
		go.transform.position = Cell();
		go.Image(name, 0.5f, 0.5f);
		go.Box(0.5f, 0.5f, 0.5f);
		return go;
	}

	/// <summary>The world point of the next free cell of the button grid, at the top of the camera's view.</summary>
	public static Vector3 Cell()
	{
		int i = cell++;
		return camera.position + new Vector3(-4.5f + (i % 16) * 0.6f, 8.5f - (i / 16) * 0.6f, 5);
	}

	/// <summary>A prefab: built outside the scene, never found or updated until instantiated.</summary>
	public static GameObject Prefab(string name, Action<GameObject> build = null, string tag = null)
	{
		return EngineHost.Prefab(() => { GameObject go = Obj(name, null, 0, 0, 0, true, tag); build?.Invoke(go); return go; });
	}

	/// <summary>A Button (the game's own) that calls `method` on the controller above it.</summary>
	public static GameObject Button(string name, Transform parent, string method = null, bool active = true)
	{
		GameObject go = Tappable(name, parent, active);
		go.Add<global::Button>(b => { b.methode = method ?? name; b.normalButton = go.GetComponent<SpriteRenderer>().sprite; b.pressButton = Sprite(name + "Pressed"); });
		return go;
	}
}
