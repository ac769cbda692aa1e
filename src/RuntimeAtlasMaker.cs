using UnityEngine;

public class RuntimeAtlasMaker
{
	public static UIAtlas NormalSizeAvatarAtlas;
	public static UIAtlas SmallSizeAvatarAtlas;
	
	public static void UnloadAvatarsAtlases()
	{
		// Unity's bool test is also false for an atlas that has already been destroyed.
		if(NormalSizeAvatarAtlas)
		{
			Object.Destroy(NormalSizeAvatarAtlas.texture);
			NormalSizeAvatarAtlas = null;
		}
		
		if(SmallSizeAvatarAtlas)
		{
			Object.Destroy(SmallSizeAvatarAtlas.texture);
			SmallSizeAvatarAtlas = null;
		}
		
		Resources.UnloadUnusedAssets();
	}
	
	public static UIAtlas GetNormalSizeAvatarsAtlas()
	{
		return RuntimeAtlasMaker.NormalSizeAvatarAtlas;
	}

	public static UIAtlas GetSmallSizeAvatarsAtlas()
	{
		return RuntimeAtlasMaker.SmallSizeAvatarAtlas;
	}


	// Create an atlas from the given collection of textures
	private static UIAtlas CreateAtlas (string atlasName_, string name_, Texture2D textures_)
	{
		return CreateAtlas(atlasName_, new string[]{name_}, new Texture2D[]{textures_}, 0);
	}
	
	// Create an atlas from the given collection of textures
	private static UIAtlas CreateAtlas (string atlasName_, string[] names_, Texture2D[] textures_, int padding_)
	{
		Texture2D tex_ = new Texture2D(1, 1);
		// PackTextures grows tex_ to fit all pictures, up to SystemInfo.maxTextureSize. It returns
		// one UV rect per texture, in the same order, and makes tex_ unreadable afterwards.
		Rect[] ouRects_ = tex_.PackTextures(textures_, padding_, SystemInfo.maxTextureSize, true);
		
		Material material_ = new Material(Shader.Find("Unlit/Transparent"));
		material_.SetTexture("_MainTex", tex_);
		
		GameObject atlasObject_ = new GameObject();
		atlasObject_.name = atlasName_;
		UIAtlas atlas_ = atlasObject_.AddComponent<UIAtlas>();
		atlas_.spriteMaterial = material_;
		
		// Add a new sprite for each texture
		int width_ = tex_.width;
		int height_ = tex_.height;
		
		// names_ must have at least as many entries as textures_, because names and rects are
		// matched by index.
		for (int n = 0; n < textures_.Length; ++n)
		{
			// Get the UV from the bound texture
			Rect rect_ = ouRects_[n];
			int tw_ = textures_[n].width;
			int th_ = textures_[n].height;
			
			// Create a new sprite
			UISpriteData sprite_ = new UISpriteData();
			sprite_.name = names_[n];
			
			// Set the coordinates and dimensions
			Rect coordsInPixels_ = NGUIMath.ConvertToPixels(rect_, width_, height_, true);
			sprite_.x = Mathf.RoundToInt(coordsInPixels_.xMin);
			sprite_.y = Mathf.RoundToInt(coordsInPixels_.yMin);
			sprite_.width = tw_;
			sprite_.height = th_;
			
			atlas_.spriteList.Add(sprite_);
		}
		
		// Update the UVs so that they match the texture
		atlas_.MarkAsChanged();
		// The source pictures are no longer needed once their pixels have been copied into tex_.
		foreach(Texture2D tex2_ in textures_){Resources.UnloadAsset(tex2_);}
		Resources.UnloadUnusedAssets();
		return atlas_;
	}

}
