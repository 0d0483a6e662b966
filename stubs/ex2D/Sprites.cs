// Stand-in for the ex2D sprite plug-in's components, written for this project from the scripts'
// calls; not the maker's code. Sprites are never drawn; their sizes, colours and clips are kept.
using System.Collections.Generic;
using UnityEngine;

public class exSprite : Component
{
	public float width, height;
	public Color color = Color.white;
}

public class exSpriteAnimClip
{
	public string name;
	public float length;
}

public class exSpriteAnimation : Component
{
	public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
	exSpriteAnimClip playing;

	public void Play(string clipName)
	{
		playing = animations.Find(c => c.name == clipName);
	}

	public exSpriteAnimClip GetCurrentAnimation() { return playing; }
}
