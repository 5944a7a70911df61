// Replacement for the df GUI library's sprites: a sprite name raising SpriteNameChanged with its
// fill, a tiled sprite's tiling, and a texture sprite's texture raising TextureChanged.
using UnityEngine;

public class dfSprite : dfControl
{
	private string spriteName;

	public event PropertyChangedEventHandler<string> SpriteNameChanged;

	public string SpriteName { get { return spriteName; } set { Change(ref spriteName, value, SpriteNameChanged); } }

	public float FillAmount { get; set; } = 1f;

	public bool InvertFill { get; set; }
}

public class dfTiledSprite : dfSprite
{
	public Vector2 TileScale { get; set; } = new Vector2(1f, 1f);

	public Vector2 TileScroll { get; set; }
}

public class dfTextureSprite : dfControl
{
	private Texture texture;

	public event PropertyChangedEventHandler<Texture> TextureChanged;

	public Texture Texture { get { return texture; } set { Change(ref texture, value, TextureChanged); } }
}
